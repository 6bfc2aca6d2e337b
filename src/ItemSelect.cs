/*
 * Shows the player's usable saved items as a centered list of buttons over a stretched white
 * board, and lets one be chosen and spent. Disp builds the buttons from SaveManager's item list on
 * its first call only. On every call it then recomputes which buttons are disabled from the
 * current game state. A button press goes through SelectItem, which remembers the index and
 * forwards it. UseCurrentItem then spends one of the item at that index and reports through
 * wasusedCallBackFunc, so SelectItem has to run before UseCurrentItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemSelect : CommonBase
{
    Sprite sprMainBoard;
    ItemList itemList;

    /// <summary>
    /// Saved item dictionaries in SaveManager's order. A button's index is its position in this
    /// list, and UseCurrentItem relies on that.
    /// </summary>
    ArrayList arrayItemList;
    int valCurrentIndex;

    /// <summary>
    /// Called with 0 after an item is spent. enumCurrentItemType is already set by then, so the
    /// handler can read itemTypeForCurrent.
    /// </summary>
    public CallBackFunc wasusedCallBackFunc;

    public GL_ITEM_TYPE enumCurrentItemType;

    public GL_ITEM_TYPE itemTypeForCurrent { get { return enumCurrentItemType; } }

    public ItemSelect()
    {
    }

    public void Disp()
    {
        // The list is built once per instance, so each button's count text shows the saved counts
        // as they were at the first Disp.
        if (itemList == null)
        {
            float ratioWidth = Global.GetWidthOfScreenRatio(true);
            float ratioHeight = Global.GetHeightOfScreenRatio(true);
            float buttonWidth = 580f * ratioWidth;
            float buttonHeight = 70f * ratioHeight;
            float x = 0f;
            float space = 70f * ratioHeight;
            int index = 0;
            Rect rectButtonSize = new Rect(0f, 0f, 136f * ratioWidth, 60f * ratioHeight);
            arrayItemList = SaveManager.GetItemList();
            ArrayList buttonList = new ArrayList();
            foreach (Dictionary<string, object> itemInfo in arrayItemList)
            {
                string valType = itemInfo["type"] as string;
                GL_ITEM_TYPE type = (GL_ITEM_TYPE)int.Parse(valType);
                string title = ItemManager.GetItemName(type);
                string valCnt = itemInfo["cnt"] as string;
                string valInfo = ResList_Common.Message_Use_Cnt_Start + valCnt + ResList_Common.Message_Use_Cnt_End;
                string path1 = ResList_Common.Path_Use_SelBtn_Normal;
                string path2 = ResList_Common.Path_Use_SelBtn_Select;
                string path3 = (type == GL_ITEM_TYPE.REMOVE_ADS) ? ResList_Common.Path_Use_SelBtn_DisabledForAds : ResList_Common.Path_Use_SelBtn_Disabled;

                Debug.Log("# type : " + valType + " val : " + valCnt);
                // Only items with a positive count get a button, excluding ad removal and any type
                // ordered at or after ADD_PUZZLE_1 in the enum. index still advances for skipped
                // entries, so button indexes keep matching arrayItemList positions; if entry 1 is
                // skipped, the second button carries index 2.
                if (int.Parse(valCnt) > 0 && type != GL_ITEM_TYPE.REMOVE_ADS && type < GL_ITEM_TYPE.ADD_PUZZLE_1)
                {
                    ItemListTools.AddListButtonInfo(index, buttonList, new Rect(index, x, buttonWidth, buttonHeight), title, valInfo, rectButtonSize, path1, path2, path3, SelectItem, type, false, string.Empty, 0f);
                    // x is the vertical offset, and each shown button moves the next one down by
                    // one row height.
                    x += space;
                }
                index++;
            }

            itemList = new ItemList();
            itemList.SetButtonList(buttonList);
            itemList.offsetPosX = (Screen.width - itemList.boundingBoxWidth) / 2f;
            itemList.offsetPosY = (Screen.height - itemList.boundingBoxHeight) / 2f + -40f * ratioHeight;
        }

        if (sprMainBoard == null && itemList != null)
        {
            sprMainBoard = new Sprite(ResList_Common.Path_WhiteScreen);
            sprMainBoard.scaleMode = ScaleMode.StretchToFill;
            sprMainBoard.depth = (long)GL_DEPTH_LAYER_TYPE.MENU_BACK;

            float ratioWidth = Global.GetWidthOfScreenRatio(true);
            float ratioHeight = Global.GetHeightOfScreenRatio(true);
            float offsPosX = 20f * ratioWidth;
            float offsPosY = 20f * ratioHeight;
            float currentBoardWidth = itemList.rect.width;
            float currentBoardHeight = itemList.rect.height;
            float posX = itemList.rect.x;
            float posY = itemList.rect.y;

            // The board is the list rectangle grown by 20 scaled units on every side. At ratio 1,
            // a list at (100,200) sized 580x210 gives a board at (80,180) sized 620x250.
            sprMainBoard.rect = new Rect(posX - offsPosX, posY - offsPosY, currentBoardWidth + offsPosX * 2f, currentBoardHeight + offsPosY * 2f);
        }

        if (sprMainBoard != null)
        {
            sprMainBoard.Disp();
        }
        if (itemList != null)
        {
            foreach (ItemListInfo itemListInfo in itemList.arrayList)
            {
                // Disabled state is recomputed on every call. The complete-image item is disabled
                // while the image is already shown for the current stage, scramble mode while it
                // is on, and both slot items while a slot result is reached.
                bool completeImageShown = itemListInfo.itemType == GL_ITEM_TYPE.COMPLETE_IMAGE && SaveManager.IsShowCompleteImageForMainGame(Global.stage, Global.stageGroup);
                bool scrambleOn = itemListInfo.itemType == GL_ITEM_TYPE.SCRAMBLE_MODE && Global.IsScrambleMode();
                bool slotReached = (itemListInfo.itemType == GL_ITEM_TYPE.SLOT_777 || itemListInfo.itemType == GL_ITEM_TYPE.SLOT_BARBARBAR) && Global.reachSlot != GL_SLOT_ITEM_TYPE.NONE;
                itemListInfo.btnBuy.disabled = completeImageShown || scrambleOn || slotReached;
            }

            itemList.selectLocked = selectLocked;
            itemList.delegateFirstPushedFunc = delegateFirstPushedFunc;

            itemList.Disp();
        }
    }

    public void SelectItem(int index)
    {
        // Stores the index, which UseCurrentItem reads, before forwarding it to the handler set on
        // CommonBase.
        valCurrentIndex = index;
        if (pushedCallBackFunc != null)
        {
            pushedCallBackFunc(index);
        }
    }

    public void UseCurrentItem()
    {
        Dictionary<string, object> itemInfo = arrayItemList[valCurrentIndex] as Dictionary<string, object>;
        Debug.Log(">>> Use Item : " + valCurrentIndex + " Type : " + itemInfo["type"] + " Cnt : " + itemInfo["cnt"]);
        if (itemInfo != null)
        {
            string valType = itemInfo["type"] as string;
            enumCurrentItemType = (GL_ITEM_TYPE)int.Parse(valType);

            // Spends exactly one of the item. enumCurrentItemType is assigned before this, so the
            // callback below can see it.
            SaveManager.UseItem(enumCurrentItemType, 1);
            if (wasusedCallBackFunc != null)
            {
                wasusedCallBackFunc(0);
            }
        }
    }
}
