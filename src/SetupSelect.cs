/*
 * Shows a lazily built list of on/off settings from SetupInfo over a white board, and flips a
 * setting in Global when its button is pressed. Every setting gets one button in SetupInfo order,
 * so a button index is both a SetupInfo index and an arrayItemList index. Each button's selected
 * flag mirrors the stored state, where 1 means on.
 */
using UnityEngine;
using System.Collections;

public class SetupSelect : CommonBase
{
    Sprite sprMainBoard;
    ItemList itemList;

    ArrayList arrayItemList;

    public SetupSelect()
    {
    }

    public void Disp()
    {
        if (itemList == null)
        {
            float ratioWidth = Global.GetWidthOfScreenRatio(true);
            float ratioHeight = Global.GetHeightOfScreenRatio(true);
            float buttonWidth = 580f * ratioWidth;
            float buttonHeight = 70f * ratioHeight;
            float x = 0f;
            float space = 70f * ratioHeight;
            int index = 0;
            // The toggle image sits 10 scaled units below the top of its row.
            Rect rectButtonSize = new Rect(0f, 10f * ratioHeight, ResList_Common.Path_OnOff_SelBtn_w * ratioWidth, ResList_Common.Path_OnOff_SelBtn_h * ratioHeight);
            arrayItemList = new ArrayList();
            for (int i = 0; i < SetupInfo.Count; ++i)
            {
                Hashtable itemInfo = SetupInfo.GetInfo(i);
                string title = (string)itemInfo["itemName"];
                string valType = (string)itemInfo["itemTypeNo"];
                GL_SETUP_STATE_TYPE type = (GL_SETUP_STATE_TYPE)int.Parse(valType);
                string path1 = ResList_Common.Path_OnOff_SelBtn_Normal;
                string path2 = ResList_Common.Path_OnOff_SelBtn_Select;
                string path3 = path1;
                ItemListInfo itemListInfo = ItemListTools.AddListButtonInfo(index, arrayItemList, new Rect(index, x, buttonWidth, buttonHeight), title, string.Empty, rectButtonSize, path1, path2, path3, SelectItem, GL_ITEM_TYPE.MAX, false, string.Empty, 0f);

                // Each button starts in the state stored in Global.
                itemListInfo.btnBuy.selected = GetState(type);

                x += space;
                index++;
            }

            itemList = new ItemList();
            itemList.SetButtonList(arrayItemList);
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

            // The board is the list rectangle grown by 20 scaled units on every side.
            sprMainBoard.rect = new Rect(posX - offsPosX, posY - offsPosY, currentBoardWidth + offsPosX * 2f, currentBoardHeight + offsPosY * 2f);
        }

        if (sprMainBoard != null)
        {
            sprMainBoard.Disp();
        }
        if (itemList != null)
        {
            itemList.selectLocked = selectLocked;
            itemList.delegateFirstPushedFunc = delegateFirstPushedFunc;

            itemList.Disp();
        }
    }

    /// <summary>
    /// Toggles the setting at this index. It reads the setting's type from SetupInfo, writes the
    /// flipped state to Global, then updates the button to show the new state. Unlike the item
    /// lists, it forwards nothing to pushedCallBackFunc.
    /// </summary>
    public void SelectItem(int index)
    {
        var type = (GL_SETUP_STATE_TYPE)int.Parse((string)SetupInfo.GetInfo(index)["itemTypeNo"]);
        bool state = (GetState(type) == true ? false : true);
        SetState(type, state);

        var itemInfo = arrayItemList[index] as ItemListInfo;
        itemInfo.btnBuy.selected = state;
    }

    /// <summary>
    /// A stored value of 1 means on; any other value reads as off.
    /// </summary>
    bool GetState(GL_SETUP_STATE_TYPE type)
    {
        return (Global.GetSetupState(type) == 1) ? true : false;
    }

    /// <summary>
    /// Writes 1 for on and 0 for off.
    /// </summary>
    void SetState(GL_SETUP_STATE_TYPE type, bool enabled)
    {
        Global.SetSetupState((enabled == true) ? 1 : 0, type);
    }
}
