/*
 * Presents purchasable items as horizontally scrolling pages and drives their purchase.
 * ItemShop.Setup splits one item kind's list into pages of up to six items, one ItemShopPage per
 * page, placed one screen width apart. ItemShop.Disp handles horizontal dragging and flicking
 * between pages, then draws every page. A button press on a page records the item's index in the
 * full list. ItemShop forwards BuyCurrentItem and EndBoughtItem to the current page, so that page
 * must stay current from selection to completion. On Android a purchase only starts the IabService
 * flow and EndBoughtItem credits the item; elsewhere the item is credited at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One page: a list of up to indexMax consecutive items of one kind, drawn over a white board. Its
/// button indexes are positions in the full kind list, not positions within the page.
/// </summary>
public class ItemShopPage : CommonBase
{
    int valCurrentIndex;
    ArrayList arrayItemList;
    Sprite sprMainBoard;
    /// <summary>
    /// Position in the full item list of this page's first item.
    /// </summary>
    int valIndexOfs;
    /// <summary>
    /// Centered left edge of this page's list, including the page's own sideways shift. Disp adds
    /// the shop's scroll offset to it on every call.
    /// </summary>
    float valItemListOfsX;

    public ItemList itemList;

    public float ratioWidth;
    public float ratioHeight;

    public int id;
    public ItemShop.CallBackFuncEx boughtCallBackFunc;

    /// <summary>
    /// -1 means no limit, so the page takes every item from valIndexOfs to the end of the list.
    /// </summary>
    int valIndexMax = -1;

    public ItemShopPage(int indexOfs, int indexMax, float offsetPosX, float animeFineness, ItemManager.ITEM_KIND itemKind)
    {
        ratioWidth = Global.GetWidthOfScreenRatio(true);
        ratioHeight = Global.GetHeightOfScreenRatio(true);
        valIndexOfs = indexOfs;
        valIndexMax = indexMax;

        float buttonWidth = 590f * ratioWidth;
        float buttonHeight = 70f * ratioHeight;
        float x = 0f;
        float space = 70f * ratioHeight;
        int index = 0;
        Rect rectButtonSize = new Rect(0f, 0f, ResList_Common.Path_Shop_Buy_SelBtn_w * ratioWidth, ResList_Common.Path_Shop_Buy_SelBtn_h * ratioHeight);
        string path1 = ResList_Common.Path_Shop_Buy_SelBtn_Normal;
        string path2 = ResList_Common.Path_Shop_Buy_SelBtn_Select;
        string path3 = ResList_Common.Path_Shop_Buy_SelBtn_Disabled;
        arrayItemList = ItemManager.GetItemListWithItemKind(itemKind);

        ArrayList buttonList = new ArrayList();
        // Walks from valIndexOfs for at most valIndexMax items and stops at the end of the list.
        // With 14 items, offset 12 and max 6, 12+6 >= 14 gives iEnd 14, so the page holds items 12
        // and 13.
        for (int i = valIndexOfs, iEnd = (valIndexMax < 0 || i + valIndexMax >= arrayItemList.Count) ? arrayItemList.Count : i + valIndexMax; i < iEnd; ++i)
        {
            Hashtable itemInfo = (Hashtable)arrayItemList[i];

            string title = (string)itemInfo["strMessage"];
            string strPrice = (string)itemInfo["strPrice"];
            string valType = (string)itemInfo["itemType"];
            bool consumableType = bool.Parse((string)itemInfo["consumableType"]);
            string idString = (string)itemInfo["idString"];
            GL_ITEM_TYPE type = (GL_ITEM_TYPE)int.Parse(valType);
            // The button index is shifted by indexOfs, so SelectItem receives a position in
            // arrayItemList, which holds the whole kind list. With six items per page, the second
            // button of page 1 gets index 7.
            ItemListTools.AddListButtonInfo(index + indexOfs, buttonList, new Rect(0f, x, buttonWidth, buttonHeight), title, strPrice, rectButtonSize, path1, path2, path3, SelectItem, type, consumableType, idString, animeFineness);

            x += space;
            index++;
        }

        itemList = new ItemList();
        itemList.SetButtonList(buttonList);

        if (valItemListOfsX == 0f)
        {
            valItemListOfsX = (Screen.width - itemList.boundingBoxWidth) / 2f + offsetPosX;
        }
        // offsetPosX shifts the page sideways from center, so each later page sits one more
        // spacing to the right.
        itemList.offsetPosX = (Screen.width - itemList.boundingBoxWidth) / 2f + offsetPosX;
        itemList.offsetPosY = (Screen.height - itemList.boundingBoxHeight) / 2f + -25f * ratioHeight;
        itemList.ResetAnimeForPos();

        sprMainBoard = new Sprite(ResList_Common.Path_WhiteScreen);
        sprMainBoard.scaleMode = ScaleMode.StretchToFill;

        float offsPosX = 20f * ratioWidth;
        float offsPosY = 20f * ratioHeight;
        float currentBoardWidth = itemList.boundingBoxWidth;
        float currentBoardHeight = itemList.boundingBoxHeight;
        float posX = itemList.rect.x;
        float posY = itemList.rect.y;

        // The board wraps the list's bounding box with a 20 scaled unit margin on each side.
        sprMainBoard.rect = new Rect(posX - offsPosX, posY - offsPosY, currentBoardWidth + offsPosX * 2f, currentBoardHeight + offsPosY * 2f);
        sprMainBoard.animeFineness = animeFineness;
    }

    public void Disp()
    {
        if (sprMainBoard != null)
        {
            // The board takes the shop's scroll offset directly, while the list adds the same
            // offset to its own centered position.
            sprMainBoard.offsetPosX = offsetPosX;
            sprMainBoard.Disp();
        }
        if (itemList != null)
        {
            itemList.selectLocked = selectLocked;
            itemList.delegateFirstPushedFunc = delegateFirstPushedFunc;
            itemList.offsetPosX = offsetPosX + valItemListOfsX;
            itemList.Disp();
        }
    }

    public void SelectItem(int index)
    {
        valCurrentIndex = index;
        if (pushedCallBackFunc != null)
        {
            pushedCallBackFunc(index);
        }
    }

    public void BuyCurrentItem(string payload)
    {
        Hashtable itemInfo = (Hashtable)arrayItemList[valCurrentIndex];
        Debug.Log(">>> Buy Item : " + valCurrentIndex + " Message : " + itemInfo["strMessage"] + " Cnt : " + itemInfo["cnt"] + " consumableType:" + itemInfo["consumableType"]);
        if (itemInfo != null)
        {
            string valType = itemInfo["itemType"] as string;
            string valCnt = itemInfo["cnt"] as string;
            GL_ITEM_TYPE type = (GL_ITEM_TYPE)int.Parse(valType);
            int val = int.Parse(valCnt);

            bool consumableType = bool.Parse(itemInfo["consumableType"] as string);
            GL_ITEM_USE_TYPE useType = (consumableType == true) ? GL_ITEM_USE_TYPE.CONSUMABLE : GL_ITEM_USE_TYPE.NON_CONSUMABLE;

            Debug.Log(">>>>[platform]>>>>>" + Application.platform);
            // On Android nothing is credited here. When offline, the callback reports OFFLINE with
            // no item type. Otherwise the store product is set and the IAB flow is started, and
            // crediting is left to EndBoughtItem.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    boughtCallBackFunc((int)GL_BOUGHT_TYPE.OFFLINE, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
                }
                else
                {
                    string itemID = Global.GetItemID(type, val);
                    Debug.Log("----------itemID=" + itemID);

                    // The product IDs listed in this chain are set with false as SetProductId's
                    // second argument, and every other ID with true.
                    if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0001")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0002")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0003")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0004")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0005")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_addpuzzle0000")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else if (itemID.Equals("jp.co.fentetra.lovepuzzle_.jigsaw_delete_ad")) { User.Iab.IabService.SetProductId(itemID, false); }
                    else { User.Iab.IabService.SetProductId(itemID, true); }

                    User.Iab.IabService.SetState(User.Iab.IabService.IAB_STATE.SETUPSTART);
                }
            }
            else
            {
                // Off Android, the saved count is credited immediately and SUCCESS is reported
                // together with the item's use type.
                SaveManager.BuyItem(type, val);
                if (boughtCallBackFunc != null)
                {
                    boughtCallBackFunc((int)GL_BOUGHT_TYPE.SUCCESS, useType, type);
                }
            }
        }
    }

    /// <summary>
    /// Returns the type and pack count of the item selected on this page, parsed from the entry's
    /// string fields.
    /// </summary>
    public void GetSelectItem(out GL_ITEM_TYPE itemType, out int valCnt)
    {
        Hashtable itemInfo = (Hashtable)arrayItemList[valCurrentIndex];
        Debug.Log("------------GetSelectItem : " + valCurrentIndex + " Message : " + itemInfo["strMessage"] + " Cnt : " + itemInfo["cnt"]);
        if (itemInfo != null)
        {
            string valType = itemInfo["itemType"] as string;
            string valI = itemInfo["cnt"] as string;
            itemType = (GL_ITEM_TYPE)int.Parse(valType);
            valCnt = int.Parse(valI);
        }
        else
        {
            itemType = GL_ITEM_TYPE.MAX;
            valCnt = 0;
        }
    }

    public void EndBoughtItem(GL_BOUGHT_TYPE boughtType)
    {
        TimerManager.Reset();

        GL_ITEM_TYPE itemType;
        int valCnt;
        GetSelectItem(out itemType, out valCnt);
        // Credits only on SUCCESS with a positive pack count. Other outcomes still reach the
        // callback below, with the selected item type.
        if (boughtType == GL_BOUGHT_TYPE.SUCCESS && valCnt > 0)
        {
            Debug.LogError("------------EndBoughtItem-------------------");
            SaveManager.BuyItem(itemType, valCnt);

            // The all-puzzles item also grants one of each of the five individual puzzles, on top
            // of its own count.
            if (itemType == GL_ITEM_TYPE.ADD_PUZZLE_ALL)
            {
                SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_1, 1);
                SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_2, 1);
                SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_3, 1);
                SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_4, 1);
                SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_5, 1);
            }
        }

        if (boughtCallBackFunc != null)
        {
            Hashtable itemInfo = (Hashtable)arrayItemList[valCurrentIndex];
            bool consumableType = bool.Parse(itemInfo["consumableType"] as string);
            GL_ITEM_USE_TYPE useType = (consumableType == true) ? GL_ITEM_USE_TYPE.CONSUMABLE : GL_ITEM_USE_TYPE.NON_CONSUMABLE;
            boughtCallBackFunc((int)boughtType, useType, itemType);
        }
    }

    public void ResetAnimeForPos()
    {
    }

    public float boundingBoxWidth { get { return sprMainBoard.rect.width; } }
    public float boundingBoxHeight { get { return sprMainBoard.rect.height; } }
    public Rect rect { get { return sprMainBoard.rect; } }
}

public class ItemShop : CommonBase
{
    int valPageCurrent = 0;
    int valPageMax = 0;
    int valIndexMax = -1;

    ArrayList arrayList;

    /// <summary>
    /// Press position and previous-frame pointer position. ProcFlick uses their differences from
    /// the current pointer as the total drag and the last-frame speed.
    /// </summary>
    Vector3 vecTouchPos = new Vector3(0f, 0f, 0f);
    Vector3 vecTouchPosBack = new Vector3(0f, 0f, 0f);

    float valSpace;
    /// <summary>
    /// The shop's offset when the current press began; the dragged offset is measured from it.
    /// </summary>
    float valOffsetPosX = -1;

    /// <summary>
    /// Set when a release changes page, and stops drag handling until the next press.
    /// </summary>
    bool flgTouchLock = false;

    public delegate void CallBackFuncEx(int index, GL_ITEM_USE_TYPE useType = GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE itemType = GL_ITEM_TYPE.NONE);
    public CallBackFuncEx boughtCallBackFunc;
    public CallBackFunc delegatePageChangeFunc;

    public float ratioWidth;
    public float ratioHeight;

    public float footerBaseHeightSize = 80f;

    public ItemShop()
    {
        ratioWidth = Global.GetWidthOfScreenRatio(true);
        ratioHeight = Global.GetHeightOfScreenRatio(true);

        for (int i = 0, iEnd = ItemInfo.Count; i < iEnd; ++i)
        {
            Hashtable itemInfo = ItemInfo.GetInfo(i);
            UnityEngine.Debug.Log(itemInfo["itemId"] + " ## " + itemInfo["itemIdDebug"]);
        }
    }

    /// <summary>
    /// Builds the pages for one item kind. Callbacks and animeFineness are copied into each page
    /// here, so they must be set on the shop before Setup; later changes don't reach existing
    /// pages.
    /// </summary>
    public void Setup(ItemManager.ITEM_KIND itemKind)
    {
        valIndexMax = 6;

        ArrayList itemList = ItemManager.GetItemListWithItemKind(itemKind);
        // Rounds up, because any remainder adds at least 1/6, which with +0.9 passes the next
        // integer. 7 items give 1.17+0.9, so 2 pages; 6 give 1.9, so 1 page; 0 items give no
        // pages.
        valPageMax = (int)((float)itemList.Count / valIndexMax + 0.9f);
        arrayList = new ArrayList();
        for (int i = 0; i < valPageMax; ++i)
        {
            // valSpace is still 0 for the first page, so page 0 has no shift and page i is shifted
            // by i screen widths.
            ItemShopPage itemListPage = new ItemShopPage(i * valIndexMax, valIndexMax, valSpace * i, animeFineness, itemKind);
            itemListPage.id = i;
            itemListPage.pushedCallBackFunc = pushedCallBackFunc;
            itemListPage.boughtCallBackFunc = boughtCallBackFunc;
            itemListPage.delegateFirstPushedFunc = delegateFirstPushedFunc;
            itemListPage.animeFineness = animeFineness;

            if (valSpace == 0f) { valSpace = Screen.width; }

            arrayList.Add(itemListPage);
            Debug.Log((i * valIndexMax) + " - " + valIndexMax + " - " + valPageMax);
        }

        // Disables buttons for owned items as soon as the pages exist.
        Update();
    }

    public void Disp()
    {
        if (arrayList.Count == 0) { return; }

        // The drag is applied before drawing, so the pages follow the pointer in the same frame.
        ProcFlick();

        for (int i = 0; i < valPageMax; ++i)
        {
            ItemShopPage itemListPage = arrayList[i] as ItemShopPage;
            itemListPage.offsetPosX = offsetPosX;
            itemListPage.selectLocked = selectLocked;
            itemListPage.Disp();
        }
    }

    public void EndBoughtItem(GL_BOUGHT_TYPE boughtType)
    {
        // Routes to the page shown now, because each page keeps its own selected index.
        ItemShopPage itemListPage = arrayList[valPageCurrent] as ItemShopPage;
        itemListPage.EndBoughtItem(boughtType);
    }

    public void BuyCurrentItem(string payload)
    {
        ItemShopPage itemListPage = arrayList[valPageCurrent] as ItemShopPage;
        itemListPage.BuyCurrentItem(payload);
    }

    bool ProcFlick()
    {
        // While locked, the press and previous positions track the pointer and the base offset is
        // refreshed. Unlocking in the middle of a press then starts a fresh drag instead of
        // jumping.
        if (selectLocked)
        {
            vecTouchPos = Input.mousePosition;
            vecTouchPosBack = vecTouchPos;
            flgTouchLock = false;
            valOffsetPosX = offsetPosX;

            return false;
        }

        bool bret = false;

        if (Input.GetMouseButtonDown(0))
        {
            vecTouchPos = Input.mousePosition;
            flgTouchLock = false;
            valOffsetPosX = offsetPosX;
        }

        if (flgTouchLock == false)
        {
            // Mouse y counts from the bottom of the screen, and flipping it allows a check against
            // the top-based page rect. Only presses that began within the board's height scroll
            // the pages.
            float posY = (Screen.height - vecTouchPos.y);
            if (Input.GetMouseButton(0) == true)
            {
                if (posY >= rect.y && posY <= rect.y + rect.height)
                {
                    Vector3 vecOfs = vecTouchPos - Input.mousePosition;

                    // The pages follow the finger. If the press began at x 500 and the pointer is
                    // now at 400, vecOfs.x is 100 and the offset is 100 left of its value at the
                    // press.
                    offsetPosX = valOffsetPosX - vecOfs.x;
                    bret = true;
                }
            }
            if (Input.GetMouseButtonUp(0) == true)
            {
                if (posY >= rect.y && posY <= rect.y + rect.height)
                {
                    Vector3 vecOfs = vecTouchPos - Input.mousePosition;
                    Vector3 vecOfs2 = vecTouchPosBack - Input.mousePosition;

                    // A release changes page when the total drag exceeds a third of the screen
                    // width, or the last frame moved more than a thirtieth of it. At width 900
                    // those limits are 300 and 30 pixels.
                    if (Mathf.Abs(vecOfs.x) > (Screen.width / 3f) ||
                        Mathf.Abs(vecOfs2.x) > (Screen.width / 30f))
                    {
                        // Dragging left (positive vecOfs.x) goes to the next page and dragging
                        // right to the previous one, each only if that page exists. The handler
                        // receives +1 or -1.
                        if (vecOfs.x > 0f)
                        {
                            if (selectPage < Count - 1)
                            {
                                selectPage++;
                                flgTouchLock = true;
                                if (delegatePageChangeFunc != null)
                                {
                                    delegatePageChangeFunc(1);
                                }
                            }
                        }
                        else if (vecOfs.x < 0f)
                        {
                            if (selectPage > 0)
                            {
                                selectPage--;
                                flgTouchLock = true;
                                if (delegatePageChangeFunc != null)
                                {
                                    delegatePageChangeFunc(-1);
                                }
                            }
                        }
                    }

                    // With no page change, the offset snaps back to the current page's rest
                    // position.
                    if (flgTouchLock == false)
                    {
                        offsetPosX = currentOffsetPosX;
                    }
                }
            }
        }

        // Stored every frame, so a release measures only the last frame's movement.
        vecTouchPosBack = Input.mousePosition;

        return bret;
    }

    /// <summary>
    /// idString holds item type numbers joined by '-'. Returns true only if every listed type has a
    /// nonzero saved count, so "3-5" needs both 3 and 5 owned; an empty string gives false.
    /// </summary>
    public bool FindItem(string idString)
    {
        if (idString.Length == 0) { return false; }

        string[] items = idString.Split('-');
        for (int i = 0, iEnd = items.Length; i < iEnd; ++i)
        {
            int id = int.Parse(items[i]);
            if (SaveManager.GetItemCount((GL_ITEM_TYPE)id) == 0) { return false; }
        }

        return true;
    }

    /// <summary>
    /// Disables buy buttons for non-consumables already owned, for ad removal when ads are already
    /// hidden, and for bundles whose every part is owned. It only ever sets disabled to true and
    /// never clears it.
    /// </summary>
    public void Update()
    {
        foreach (ItemShopPage itemListPage in arrayList)
        {
            ItemList itemList = itemListPage.itemList;
            foreach (ItemListInfo itemInfo in itemList.arrayList)
            {
                if (itemInfo.consumableType == false)
                {
                    int val = SaveManager.GetItemCount(itemInfo.itemType);
                    GL_ITEM_TYPE type = itemInfo.itemType;
                    switch (type)
                    {
                        case GL_ITEM_TYPE.REMOVE_ADS:
                            if (Global.hideAds == true || val > 0)
                            {
                                itemInfo.btnBuy.disabled = true;
                            }
                            break;

                        default:
                            if (val > 0)
                            {
                                itemInfo.btnBuy.disabled = true;
                            }
                            break;
                    }
                }

                if (FindItem(itemInfo.idString) == true)
                {
                    itemInfo.btnBuy.disabled = true;
                }
            }
        }
    }

    public Rect rect
    {
        get
        {
            // Page 0's board rect gives the vertical extent used for every page. With no pages, a
            // zero rect is returned.
            ItemShopPage itemListPage = (arrayList.Count > 0) ? arrayList[0] as ItemShopPage : null;
            return (itemListPage == null) ? new Rect(0f, 0f, 0f, 0f) : itemListPage.rect;
        }
    }

    /// <summary>
    /// Rest offset of the current page; page 2 with 900-pixel spacing gives -1800.
    /// </summary>
    public float currentOffsetPosX { get { return -(valPageCurrent * valSpace); } }

    /// <summary>
    /// Clamps to the existing pages and snaps the offset to that page's rest position.
    /// </summary>
    public int selectPage { get { return valPageCurrent; } set { valPageCurrent = value; if (valPageCurrent < 0) { valPageCurrent = 0; } else if (valPageCurrent >= arrayList.Count) { valPageCurrent = arrayList.Count - 1; } offsetPosX = currentOffsetPosX; } }
    public int Count { get { return valPageMax; } }
    /// <summary>
    /// True while the offset is away from the current page's rest position, as during a drag or
    /// before a snap.
    /// </summary>
    public bool IsFlick { get { float offset = offsetPosX; float currentOffset = currentOffsetPosX; float dif = offset - currentOffset; return dif == 0f ? false : true; } }
}
