/*
 * Runs an in-app store screen. Each OnGUI pass clears SpriteRender, lazily builds and draws the
 * background, page arrows, item list, footer and dialogs, then renders. On first init it asks
 * BindAppStorePaymentPlugin for product info after a short delay. The plugin answers through the
 * *FromPaymentPlugin methods, which record items in SaveManager and route results through
 * PaymentFinished into a native alert. Each dialog hangs on a flgShowConfirmFor* flag that a Show
 * method raises and its Disp method turns into a menu built once; those flags plus flgBoughtDisp
 * lock the other controls, and enumProc picks the wording.
 */
using System;
using System.Collections;
using UnityEngine;

public class ShopForAppStore : CommonObject
{
    /// <summary>
    /// Right footer button textures, passed to FooterButtons; that button also answers the hardware
    /// BACK key and toggles the back dialog.
    /// </summary>
    public Texture texBtnRightNormal;

    public Texture texBtnRightHighlight;

    public Texture texBtnRightSelect;

    public Texture texBtnRightDisable;

    /// <summary>
    /// Left footer button textures; that button toggles the restore dialog and is only made visible
    /// once the item shop exists.
    /// </summary>
    public Texture texBtnLeftNormal;

    public Texture texBtnLeftHighlight;

    public Texture texBtnLeftSelect;

    public Texture texBtnLeftDisable;

    /// <summary>
    /// Played through the inherited audio source on the first press of footer, item list and dialog
    /// buttons.
    /// </summary>
    public AudioClip audioButtonPushed;

    /// <summary>
    /// Played when a page arrow moves the shop to another page.
    /// </summary>
    public AudioClip audioSlide;

    public AudioClip audioSeleted;

    /// <summary>
    /// Source of every sprite path, size and message string used here; sizes are multiplied by the
    /// screen ratios before use.
    /// </summary>
    private ResList_ShopForAppStore resList = new ResList_ShopForAppStore();

    private FooterButtons btnFooter;

    private AdLIne adLine;

    private ItemShop itemShop;

    private Sprite sprTitle;

    private Sprite sprBG;

    private CustomButton btnRequestItemInfo;

    /// <summary>
    /// Each ConfirmMenu is built on the first Disp while its flag is true and set back to null once
    /// the flag is false, so raising the flag again builds a fresh menu from current values.
    /// </summary>
    private ConfirmMenu confirmMenuBuy;

    /// <summary>
    /// Never drawn: a non-null value only marks that the native result alert for the current raise
    /// has already been shown, so ShowAlert is called once per raise.
    /// </summary>
    private ConfirmMenu confirmMenuBought;

    private ConfirmMenu confirmMenuBuying;

    private ConfirmMenu confirmMenuRestore;

    private bool flgShowConfirmForBuy;

    private bool flgShowConfirmForBought;

    /// <summary>
    /// True from the buy OK press until ShowConfirmMenuForBought runs with the result; while set it
    /// locks the footer, item list, arrows and page indicator.
    /// </summary>
    private bool flgBoughtDisp;

    private bool flgShowConfirmForBuying;

    private bool flgShowConfirmForRestore;

    /// <summary>
    /// Result kind for the pending alert, cast from the integer passed to ShowConfirmMenuForBought;
    /// for plugin results that integer is an ASP_BOUGHT_TYPE value.
    /// </summary>
    private GL_BOUGHT_TYPE enumCurrentTypeForBought;

    private GL_ITEM_USE_TYPE enumCurrentItemUseTypeForBought;

    private ConfirmMenu confirmMenuBack;

    private bool flgShowConfirmForBack;

    /// <summary>
    /// Phase in radians of the background stretch animation, kept from 0 up to 2π.
    /// </summary>
    private float valBgCnt;

    /// <summary>
    /// Pending plugin operation (item info, buy or restore); it picks the progress dialog text, the
    /// procName in result alerts and the timeout and retry texts.
    /// </summary>
    private SHOP_PAYMENT_PROC enumProc;

    /// <summary>
    /// Set by a successful item-info reply in PaymentFinished; until then DispItemList builds
    /// nothing, which in turn holds back the arrows, indicator and restore button.
    /// </summary>
    private bool flgRecvPaymentItemList;

    private CustomButton btnArrowRight;

    private CustomButton btnArrowLeft;

    private TenTenTen pageIndex;

    /// <summary>
    /// Item type of the last purchase reported by the plugin; it selects the heart bonus and
    /// success note and is reset to NONE when the alert is dismissed, except for ADD_TURN_10, which
    /// leaves the scene.
    /// </summary>
    private GL_ITEM_TYPE currentItemType;

    private void Start()
    {
        AdBannerObserver.ShowBanner();
        // Restarts at zero each time this screen starts, so it totals only heart purchases
        // confirmed during this visit, adding 1, 3 or 6 each in ShowConfirmMenuForBought.
        Global.temporaryAdditionalLifeCount = 0;
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
        if (Global.IsInit(true))
        {
            Global.SetupForInit();
        }
        // The object's own setup runs behind IsInit, and InitPayment, which starts the item-info
        // request, is its last step.
        if (base.IsInit(true))
        {
            base.GC_Memory();
            base.SetScreenRatioForShare();
            base.SetFontForShare();
            this.InitPayment();
        }
        // Everything between Clear and Render runs on each OnGUI call, which Unity can make
        // several times a frame, so per-call counters such as valBgCnt advance on each one.
        SpriteRender.Clear();
        this.DispBG();
        // DispArrow runs before DispTenTenTen because the indicator waits for btnArrowLeft and
        // takes its position from it; itemShop is only created later in DispItemList, so arrows
        // and indicator first appear on the following call.
        this.DispArrow();
        this.DispTenTenTen();
        this.DispPaymentRequestItemInfoBtn();
        this.DispFooterButtons();
        this.DispItemList();
        this.DispTitle();
        this.DispConfirmMenuForBuy();
        this.DispConfirmMenuForBought();
        this.DispConfirmMenuForBack();
        this.DispConfirmMenuForBuying();
        this.DispConfirmMenuForRestore();
        this.DispAd();
        SpriteRender.Render();
    }

    private void InitPayment()
    {
        // ClearPrice drops any earlier prices; RecvItemInfoFromPaymentPlugin sets them again per
        // product as the plugin replies.
        ItemManager.ClearPrice();
        // The request is deferred 0.1 s through a coroutine instead of being made inside the init
        // block.
        base.StartCoroutine(this.LoadItemListForWait(0.1f));
    }

    private IEnumerator LoadItemListForWait(float time)
    {
        yield return new WaitForSeconds(time);
        this.RequestPaymentItemInfo(0);
    }

    private void RequestPaymentItemInfo(int index)
    {
        // With no network the plugin is not touched: an OFFLINE result alert is raised instead,
        // worded by whatever enumProc already holds.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            this.ShowConfirmMenuForBought((int)GL_BOUGHT_TYPE.OFFLINE, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
            return;
        }
        // enumProc is set before ShowConfirmMenuForBuying so the progress dialog, built on the
        // next Disp, reads the item-fetch wording.
        this.enumProc = SHOP_PAYMENT_PROC.GET_ITEM_INFO;
        BindAppStorePaymentPlugin.Init();
        // Each callback is registered as an object name plus a method name; the method name
        // strings match private methods of this class, so renaming either side breaks delivery.
        BindAppStorePaymentPlugin.SetNofityForBuy("Main Camera", "BuyItemFromPaymentPlugin");
        BindAppStorePaymentPlugin.SetNotifyForRestore("Main Camera", "RestoreFromPaymentPlugin");
        BindAppStorePaymentPlugin.SetNotifyForFinished("Main Camera", "FinishedFromPaymentPlugin");
        BindAppStorePaymentPlugin.SetNotifyForError("Main Camera", "ErrorFromPaymentPlugin");
        BindAppStorePaymentPlugin.SetNotifyForItemInfo("Main Camera", "RecvItemInfoFromPaymentPlugin");
        BindAppStorePaymentPlugin.SetAlertForSelect("Main Camera", "AlertSelectFromPaymentPlugin");
        // Product IDs are read from the "productId" entry of each item Hashtable and sent in
        // ItemManager's order.
        ArrayList itemList = ItemManager.GetItemList();
        ArrayList productIds = new ArrayList();
        foreach (Hashtable itemInfo in itemList)
        {
            string productId = itemInfo["productId"] as string;
            productIds.Add(productId);
        }
        BindAppStorePaymentPlugin.RequestItemInfo(productIds);
        // The progress dialog stays up until PaymentFinished handles the ITEM_ID reply and clears
        // flgShowConfirmForBuying.
        this.ShowConfirmMenuForBuying(0);
    }

    private void DispBG()
    {
        if (this.sprBG == null)
        {
            // The background is sized from resList dimensions times the reverse screen ratios and
            // centered; it is built once and reused.
            float widthOfScreenRatioRev = Global.GetWidthOfScreenRatioRev(true);
            float heightOfScreenRatioRev = Global.GetHeightOfScreenRatioRev(true);
            float bgWidth = this.resList.Path_Bg_w * widthOfScreenRatioRev;
            float bgHeight = this.resList.Path_Bg_h * heightOfScreenRatioRev;
            this.sprBG = new Sprite(this.resList.Path_Bg);
            this.sprBG.rect = new Rect((Screen.width - bgWidth) / 2f, (Screen.height - bgHeight) / 2f, bgWidth, bgHeight);
            this.sprBG.scaleMode = ScaleMode.StretchToFill;
        }
        if (this.sprBG != null)
        {
            // The phase grows by frameRateForAddCnt divided by BG_ANIME_SPEED per call and is
            // reset to 0 once it reaches 2π.
            this.valBgCnt += Global.frameRateForAddCnt / (int)GL_DEF.BG_ANIME_SPEED;
            if (this.valBgCnt >= Mathf.PI * 2f)
            {
                this.valBgCnt = 0f;
            }
            // Stretch = 1 + (1 + 0.5·sin)/5, so it swings from 1.1 at sin −1 to 1.3 at sin 1, and
            // is 1.2 when sin is 0.
            this.sprBG.scaleWidth = 1f + (1f + Mathf.Sin(this.valBgCnt) * 0.5f) / 5f;
            this.sprBG.Disp();
        }
    }

    private void DispPaymentRequestItemInfoBtn()
    {
        // This centered button re-sends the item-info request; it is locked while a result alert
        // is up and, once the shop exists, stays locked at alpha 0.
        if (this.btnRequestItemInfo == null)
        {
            float width = this.resList.Path_Btn_ItemGet_w * base.ratioWidth;
            float height = this.resList.Path_Btn_ItemGet_h * base.ratioHeight;
            this.btnRequestItemInfo = new CustomButton(new Rect((Screen.width - width) / 2f, (Screen.height - height) / 2f, width, height));
            string path_Btn_ItemGet_Normal = this.resList.Path_Btn_ItemGet_Normal;
            string path_Btn_ItemGet_Select = this.resList.Path_Btn_ItemGet_Select;
            this.btnRequestItemInfo.LoadRes(path_Btn_ItemGet_Normal, path_Btn_ItemGet_Select, path_Btn_ItemGet_Select, path_Btn_ItemGet_Normal);
            this.btnRequestItemInfo.pushedCallBackFunc = new CommonBase.CallBackFunc(this.RequestPaymentItemInfo);
        }
        if (this.btnRequestItemInfo != null)
        {
            this.btnRequestItemInfo.selectLocked = ((this.flgShowConfirmForBought || this.itemShop != null) ? true : false);
            this.btnRequestItemInfo.alphaColor = ((this.itemShop != null) ? 0 : 1);
            this.btnRequestItemInfo.Disp();
        }
    }

    private void DispFooterButtons()
    {
        if (this.btnFooter == null)
        {
            this.btnFooter = new FooterButtons();
            this.btnFooter.SetRightButton(this.texBtnRightNormal, this.texBtnRightHighlight, this.texBtnRightSelect, this.texBtnRightDisable, string.Empty);
            this.btnFooter.btnRight.hardKeyType = GL_HARD_KEY_TYPE.BACK;
            this.btnFooter.btnRight.delegateFirstPushedFunc = new CommonBase.CallBackFunc(this.FirstPushedForExitButton);
            this.btnFooter.SetLeftButton(this.texBtnLeftNormal, this.texBtnLeftHighlight, this.texBtnLeftSelect, this.texBtnLeftDisable, string.Empty);
            this.btnFooter.btnLeft.delegateFirstPushedFunc = new CommonBase.CallBackFunc(this.FirstPushedForExitButton);
            this.btnFooter.btnLeft.animeFinenessForAlpha = 20f;
            this.btnFooter.alphaColor = 0f;
        }
        if (this.btnFooter != null)
        {
            // Footer input is locked during scene loading and while a purchase is in progress.
            this.btnFooter.selectLocked = ((Global.showLoading || this.flgBoughtDisp) ? true : false);
            // The restore button is only shown after the item list arrived and the shop was built.
            if (this.itemShop != null)
            {
                this.btnFooter.btnLeft.alphaColor = 1f;
            }
            else
            {
                this.btnFooter.btnLeft.alphaColor = 0f;
            }
            this.btnFooter.Disp();
            if (this.btnFooter.btnRight.IsAction(true))
            {
                // Pressing right closes the other dialogs first; since flgShowConfirmForBuying was
                // just cleared, the test reduces to the back flag, so each press toggles the back
                // dialog.
                this.flgShowConfirmForBuy = false;
                this.flgShowConfirmForBought = false;
                this.flgShowConfirmForRestore = false;
                this.flgShowConfirmForBuying = false;
                if (!this.flgShowConfirmForBuying && !this.flgShowConfirmForBack)
                {
                    this.ShowConfirmForBack();
                }
                else
                {
                    this.flgShowConfirmForBack = false;
                }
            }
            if (this.btnFooter.btnLeft.IsAction(true))
            {
                // The left button toggles the restore dialog the same way after closing the other
                // dialogs.
                this.flgShowConfirmForBuy = false;
                this.flgShowConfirmForBought = false;
                this.flgShowConfirmForBuying = false;
                this.flgShowConfirmForBack = false;
                if (!this.flgShowConfirmForRestore)
                {
                    this.ShowConfirmMenuForRestore();
                }
                else
                {
                    this.flgShowConfirmForRestore = false;
                }
            }
        }
    }

    private void DispAd()
    {
        // The ad line is created and displayed only on the first call.
        if (this.adLine == null)
        {
            this.adLine = new AdLIne();
            this.adLine.Disp();
        }
        // Once a REMOVE_ADS item is owned, the banner is hidden and hideAds set, so this runs once
        // while hideAds stays true; arrows created after that measure down to the footer instead
        // of the ad line.
        if (this.adLine != null && !Global.hideAds && SaveManager.GetItemCount(GL_ITEM_TYPE.REMOVE_ADS) > 0)
        {
            Global.hideAds = true;
            AdBannerObserver.HideBanner();
        }
    }

    private void DispItemList()
    {
        // Nothing is shown until PaymentFinished reports a successful item-info reply.
        if (!this.flgRecvPaymentItemList)
        {
            return;
        }
        if (this.itemShop == null)
        {
            this.itemShop = new ItemShop();
            // Pushing an item opens the buy dialog; the shop's bought callback goes straight to
            // the result alert path.
            this.itemShop.pushedCallBackFunc = new CommonBase.CallBackFunc(this.ShowConfirmMenuForBuy);
            this.itemShop.boughtCallBackFunc = new ItemShop.CallBackFuncEx(this.ShowConfirmMenuForBought);
            this.itemShop.delegateFirstPushedFunc = new CommonBase.CallBackFunc(this.FirstPushedForExitButton);
            this.itemShop.animeFineness = 10f;
            this.itemShop.Setup(Global.shopItemKind);
            // The starting page comes from Global.defaultPageForShop.
            this.itemShop.selectPage = Global.defaultPageForShop;
        }
        if (this.itemShop != null)
        {
            // The list takes no input while any dialog is up or a purchase is pending.
            this.itemShop.selectLocked = ((this.flgShowConfirmForBought || this.flgShowConfirmForBuy || this.flgShowConfirmForBack || this.flgShowConfirmForRestore || this.flgBoughtDisp || this.flgShowConfirmForBuying) ? true : false);
            this.itemShop.Disp();
        }
    }

    private void DispTitle()
    {
        if (this.sprTitle == null)
        {
            float width = this.resList.Path_Title_w * base.ratioWidth;
            float height = this.resList.Path_Title_h * base.ratioHeight;
            // The title sits 60 scaled pixels from the top, centered horizontally.
            float y = 60f * base.ratioHeight;
            this.sprTitle = new Sprite(this.resList.Path_Title);
            this.sprTitle.rect = new Rect((Screen.width - width) / 2f, y, width, height);
            this.sprTitle.scaleMode = ScaleMode.StretchToFill;
        }
        if (this.sprTitle != null)
        {
            this.sprTitle.Disp();
        }
    }

    private void ShowConfirmMenuForBuy(int index)
    {
        this.flgShowConfirmForBuy = true;
        // A menu still alive from this raise is unlocked again; otherwise the next
        // DispConfirmMenuForBuy builds a new one.
        if (this.confirmMenuBuy != null)
        {
            this.confirmMenuBuy.selectLocked = false;
        }
    }

    private void DispConfirmMenuForBuy()
    {
        if (!this.flgShowConfirmForBuy)
        {
            // Dropping the menu while hidden means the next raise rebuilds it from the current
            // screen ratios and texts.
            this.confirmMenuBuy = null;
            return;
        }
        if (this.confirmMenuBuy == null)
        {
            float menuWidth = this.resList.Path_Confirm_Buy_w * base.ratioWidth;
            float menuHeight = this.resList.Path_Confirm_Buy_h * base.ratioHeight;
            float btnWidth = this.resList.Path_Confirm_Buy_SelBtn_Select_w * base.ratioWidth;
            float btnHeight = this.resList.Path_Confirm_Buy_SelBtn_Select_h * base.ratioHeight;
            float offsetXForText = 0f * base.ratioWidth;
            float offsetPos = menuHeight + 33f * base.ratioHeight;
            float x = (Screen.width - menuWidth) / 2f;
            // The panel is centered then lifted by half a button height, e.g. screen height 1000,
            // panel 300 and button 60 give (1000−300)/2 − 30 = 320.
            float y = (Screen.height - menuHeight) / 2f - btnHeight * 1f / 2f;
            Rect cmRect = new Rect(x, y, menuWidth, menuHeight);
            Rect btnRect = new Rect(offsetXForText, offsetPos, btnWidth, btnHeight);
            GUIStyle style = new GUIStyle();
            GUIStyleState styleState = new GUIStyleState();
            styleState.textColor = new Color(0f, 0f, 0f, 1f);
            style.normal = styleState;
            style.alignment = TextAnchor.MiddleCenter;
            // Falls back to font size 12 when no shared message font is loaded.
            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }
            this.confirmMenuBuy = new ConfirmMenu(this.resList.Path_Confirm_Buy, cmRect, btnRect, true, this.resList.Message_Confirm_Buy, style);
            this.confirmMenuBuy.delegateFirstPushedFunc = new CommonBase.CallBackFunc(this.FirstPushedForExitButton);
            this.confirmMenuBuy.pushedCallBackFunc = new CommonBase.CallBackFunc(this.SelectConfirmMenuForBuy);
            this.confirmMenuBuy.scaleWidthForText = base.ratioWidth;
            this.confirmMenuBuy.scaleHeightForText = base.ratioHeight;
            // Margin that centers one button in half the panel: panel 400 and button 120 give
            // (200−120)/2 = 40; the second button is shifted by twice this, 80.
            this.confirmMenuBuy.offsetPosForWidth = (menuWidth / 2f - btnWidth) / 2f;
            // With panel height 200 and button 60 this gives −100 + (100−60)/2 = −80.
            this.confirmMenuBuy.offsetPosForHeight = -(menuHeight / 2f) + (menuHeight / 2f - btnHeight) / 2f;
            this.confirmMenuBuy.textOffsetPosition = new Vector2(0f, -(menuHeight / 4f) + 5f * base.ratioHeight);
            string path_Confirm_Buy_SelBtn_Normal = this.resList.Path_Confirm_Buy_SelBtn_Normal;
            string path_Confirm_Buy_SelBtn_Select = this.resList.Path_Confirm_Buy_SelBtn_Select;
            // Button 0 is OK and button 1 is Cancel; SelectConfirmMenuForBuy receives that index.
            this.confirmMenuBuy.AddButton(0, path_Confirm_Buy_SelBtn_Normal, path_Confirm_Buy_SelBtn_Select, path_Confirm_Buy_SelBtn_Select, path_Confirm_Buy_SelBtn_Normal, new Vector2(0f, 0f), this.resList.Message_Confirm_Buy_Ok, null);
            this.confirmMenuBuy.AddButton(1, path_Confirm_Buy_SelBtn_Normal, path_Confirm_Buy_SelBtn_Select, path_Confirm_Buy_SelBtn_Select, path_Confirm_Buy_SelBtn_Normal, new Vector2(this.confirmMenuBuy.offsetPosForWidth * 2f, 0f), this.resList.Message_Confirm_Buy_Cancel, null);
        }
        if (this.confirmMenuBuy != null)
        {
            this.confirmMenuBuy.Disp();
        }
    }

    private void SelectConfirmMenuForBuy(int index)
    {
        this.flgShowConfirmForBuy = false;
        // The menu takes no more input and is dropped on the next Disp because the flag is now
        // false.
        this.confirmMenuBuy.selectLocked = true;
        if (index == 0)
        {
            // OK starts the purchase: flgBoughtDisp locks the controls and enumProc becomes BUY
            // before the progress dialog is raised so it shows buy wording; the purchase request
            // itself goes out through itemShop last. Cancel only closes the dialog.
            this.flgBoughtDisp = true;
            Global.pushLock = true;
            this.enumProc = SHOP_PAYMENT_PROC.BUY;
            this.ShowConfirmMenuForBuying(0);
            this.itemShop.BuyCurrentItem(string.Empty);
        }
    }

    private void ShowConfirmMenuForBought(int index, GL_ITEM_USE_TYPE useType = GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE itemType = GL_ITEM_TYPE.NONE)
    {
        // Plugin results pass an ASP_BOUGHT_TYPE value here that is read as GL_BOUGHT_TYPE, so the
        // alert text depends on the two enums sharing numbers.
        this.enumCurrentTypeForBought = (GL_BOUGHT_TYPE)index;
        this.enumCurrentItemUseTypeForBought = useType;
        this.flgBoughtDisp = false;
        this.flgShowConfirmForBuying = false;
        // Nulling confirmMenuBought makes the next DispConfirmMenuForBought show a fresh native
        // alert even if one was already shown.
        this.confirmMenuBought = null;
        // The pushLock taken for a buy or restore is released here on every result.
        Global.pushLock = false;
        this.flgShowConfirmForBought = true;
        // Heart purchases add to the temporary life count, e.g. ADD_HEART_3 adds 3, and re-run the
        // shop Setup with animation fineness 0.
        if (this.currentItemType == GL_ITEM_TYPE.ADD_HEART_1 || this.currentItemType == GL_ITEM_TYPE.ADD_HEART_3 || this.currentItemType == GL_ITEM_TYPE.ADD_HEART_6)
        {
            if (this.currentItemType == GL_ITEM_TYPE.ADD_HEART_1)
            {
                Global.temporaryAdditionalLifeCount++;
            }
            else if (this.currentItemType == GL_ITEM_TYPE.ADD_HEART_3)
            {
                Global.temporaryAdditionalLifeCount += 3;
            }
            else if (this.currentItemType == GL_ITEM_TYPE.ADD_HEART_6)
            {
                Global.temporaryAdditionalLifeCount += 6;
            }
            this.itemShop.animeFineness = 0f;
            this.itemShop.Setup(Global.shopItemKind);
        }
    }

    private void DispConfirmMenuForBought()
    {
        if (!this.flgShowConfirmForBought)
        {
            this.confirmMenuBought = null;
            return;
        }
        // Runs once per raise: it builds title and note for the stored result and hands them to
        // the plugin's native alert; the user's choice comes back in AlertSelectFromPaymentPlugin.
        if (this.confirmMenuBought == null)
        {
            // Restore wording when enumProc is RESTORE, buy wording otherwise, including during
            // GET_ITEM_INFO.
            string procName = (this.enumProc != SHOP_PAYMENT_PROC.RESTORE) ? this.resList.Message_Result_Switch_Buy : this.resList.Message_Result_Switch_Restore;
            string title = string.Empty;
            string note = string.Empty;
            // The last two strings go to ShowAlert; most results keep the second one empty, while
            // RETRY outside a purchase and NO_ITEM_ID supply both.
            string pathOnSprites = this.resList.Message_Result_Btn_Ok;
            string pathOffSprites = string.Empty;
            switch (this.enumCurrentTypeForBought)
            {
                case GL_BOUGHT_TYPE.CANCEL:
                    title = this.resList.Message_Result_Cancel;
                    break;
                case GL_BOUGHT_TYPE.OFFLINE:
                    title = this.resList.Message_Result_Offline_Start + procName + this.resList.Message_Result_Offline_End;
                    break;
                case GL_BOUGHT_TYPE.SUCCESS:
                    // Item-specific notes are checked before the use type, so
                    // enumCurrentItemUseTypeForBought only picks the consumable or non-consumable
                    // texts when currentItemType is none of these.
                    if (this.currentItemType == GL_ITEM_TYPE.ADD_TURN_10)
                    {
                        title = this.resList.Message_Result_Success_Start_C + procName + this.resList.Message_Result_Success_End_C;
                        note = this.resList.Message_Result_Success_Note_TurnCount;
                    }
                    else if (this.currentItemType == GL_ITEM_TYPE.ADD_HEART_1 || this.currentItemType == GL_ITEM_TYPE.ADD_HEART_3 || this.currentItemType == GL_ITEM_TYPE.ADD_HEART_6)
                    {
                        title = this.resList.Message_Result_Success_Start_C + procName + this.resList.Message_Result_Success_End_C;
                        note = this.resList.Message_Result_Success_Note_AddLife;
                    }
                    else if (this.currentItemType == GL_ITEM_TYPE.ADD_FULL_LIFE)
                    {
                        title = this.resList.Message_Result_Success_Start_C + procName + this.resList.Message_Result_Success_End_C;
                        note = this.resList.Message_Result_Success_Note_FullRecover;
                    }
                    else if (this.enumCurrentItemUseTypeForBought == GL_ITEM_USE_TYPE.CONSUMABLE)
                    {
                        title = this.resList.Message_Result_Success_Start_C + procName + this.resList.Message_Result_Success_End_C;
                        note = this.resList.Message_Result_Success_Note_C;
                    }
                    else
                    {
                        title = this.resList.Message_Result_Success_Start_NC + procName + this.resList.Message_Result_Success_End_NC;
                        note = this.resList.Message_Result_Success_Note_NC;
                    }
                    break;
                case GL_BOUGHT_TYPE.RETRY:
                    // During a purchase RETRY uses the plain retry texts; during item info or
                    // restore it uses the error texts with both strings set.
                    if (this.enumProc == SHOP_PAYMENT_PROC.BUY)
                    {
                        title = this.resList.Message_Result_ReTry_Title;
                        note = this.resList.Message_Result_ReTry_Note;
                    }
                    else
                    {
                        title = this.resList.Message_Result_ReTry_Err_Title;
                        note = this.resList.Message_Result_ReTry_Err_Note;
                        pathOnSprites = this.resList.Message_Result_ReTry_Err_OkBtn;
                        pathOffSprites = this.resList.Message_Result_ReTry_Err_CancelBtn;
                    }
                    break;
                case GL_BOUGHT_TYPE.NO_ITEM_ID:
                    title = this.resList.Message_Result_NoItem_Title;
                    note = this.resList.Message_Result_NoItem_Note;
                    pathOnSprites = this.resList.Message_Result_NoItem_OkBtn;
                    pathOffSprites = this.resList.Message_Result_NoItem_CancelBtn;
                    break;
                case GL_BOUGHT_TYPE.TIMEOUT:
                    // Timeout wording follows the operation held in enumProc.
                    if (this.enumProc == SHOP_PAYMENT_PROC.GET_ITEM_INFO)
                    {
                        title = this.resList.Message_Result_Timeout_GetItem_Title;
                        note = this.resList.Message_Result_Timeout_GetItem_Note;
                    }
                    else if (this.enumProc == SHOP_PAYMENT_PROC.RESTORE)
                    {
                        title = this.resList.Message_Result_Timeout_Restore_Title;
                        note = this.resList.Message_Result_Timeout_Restore_Note;
                    }
                    else
                    {
                        title = this.resList.Message_Result_Timeout_Buy_Title;
                        note = this.resList.Message_Result_Timeout_Buy_Note;
                    }
                    break;
                default:
                    // Values with no case above get the generic failed text around procName.
                    title = this.resList.Message_Result_Failed_Start + procName + this.resList.Message_Result_Failed_End;
                    break;
            }
            GUIStyle style = new GUIStyle();
            GUIStyleState styleState = new GUIStyleState();
            styleState.textColor = new Color(0f, 0f, 0f, 1f);
            style.normal = styleState;
            style.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }
            // This placeholder is never drawn; being non-null it keeps the alert from showing
            // again until the flag drops and the field is reset.
            this.confirmMenuBought = new ConfirmMenu(string.Empty, new Rect(0f, 0f, 0f, 0f), new Rect(0f, 0f, 0f, 0f), false, string.Empty, style);
            BindAppStorePaymentPlugin.ShowAlert(title, note, pathOnSprites, pathOffSprites);
        }
    }

    private void SelectConfirmMenuForBought(int index)
    {
        this.flgShowConfirmForBought = false;
        if (this.itemShop != null)
        {
            // The shop is updated after every dismissed result.
            this.itemShop.Update();
        }
        this.confirmMenuBought = null;
        // After an ADD_TURN_10 purchase the screen fades straight back to the scene it came from;
        // for other items currentItemType is reset so the next result gets no heart bonus or
        // item-specific note.
        if (this.currentItemType == GL_ITEM_TYPE.ADD_TURN_10)
        {
            Global.showLoading = true;
            string sceneName = Global.GetSceneName(Global.sceneTypeOfBack);
            this.NextScreen(sceneName, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
        }
        else
        {
            this.currentItemType = GL_ITEM_TYPE.NONE;
        }
    }

    private void FirstPushedForExitButton(int index)
    {
        // Shared first-press handler for footer, item list and dialog buttons; it only plays the
        // push sound.
        Global.SePlayOneShot(base.audio, this.audioButtonPushed);
    }

    private void SceneChangeNotification()
    {
        // Clears timers, saves the ad line position, hides the banner and returns
        // Global.shopItemKind to the normal kind for later shop openings that do not set it.
        TimerManager.Reset();
        if (this.adLine != null)
        {
            this.adLine.SaveCurrentIndex();
        }
        AdBannerObserver.HideBanner();
        Global.shopItemKind = ItemManager.ITEM_KIND.ITEM_KIND_NORMAL;
    }

    private void ShowConfirmForBack()
    {
        this.CloseConfirmMenuForAll();
        // CloseConfirmMenuForAll has just cleared flgShowConfirmForBack, so this always sets it
        // true: true → cleared to false → true.
        this.flgShowConfirmForBack = ((!this.flgShowConfirmForBack) ? true : false);
        if (this.confirmMenuBack != null)
        {
            this.confirmMenuBack.selectLocked = false;
        }
    }

    private void DispConfirmMenuForBack()
    {
        if (!this.flgShowConfirmForBack)
        {
            this.confirmMenuBack = null;
            return;
        }
        if (this.confirmMenuBack == null)
        {
            float menuWidth = this.resList.Path_Back_w * base.ratioWidth;
            float menuHeight = this.resList.Path_Back_h * base.ratioHeight;
            float btnWidth = this.resList.Path_SelBtn_Select_w * base.ratioWidth;
            float btnHeight = this.resList.Path_SelBtn_Select_h * base.ratioHeight;
            float offsetXForText = 0f * base.ratioWidth;
            float offsetPos = menuHeight + 33f * base.ratioHeight;
            float x = (Screen.width - menuWidth) / 2f;
            float y = (Screen.height - menuHeight) / 2f - btnHeight * 1f / 2f;
            Rect cmRect = new Rect(x, y, menuWidth, menuHeight);
            Rect btnRect = new Rect(offsetXForText, offsetPos, btnWidth, btnHeight);
            string message = null;
            // The message starts with text for the scene Back returns to, then Message_Back_Add is
            // appended.
            switch (Global.sceneTypeOfBack)
            {
                case GL_SCENE_TYPE.SEL_PUZZLE:
                    message = this.resList.Message_Back_Sel;
                    break;
                case GL_SCENE_TYPE.MAIN_GAME:
                    message = this.resList.Message_Back_Game;
                    break;
                default:
                    message = this.resList.Message_Back_Def;
                    break;
            }
            message += this.resList.Message_Back_Add;
            GUIStyle style = new GUIStyle();
            GUIStyleState styleState = new GUIStyleState();
            styleState.textColor = new Color(0f, 0f, 0f, 1f);
            style.normal = styleState;
            style.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }
            this.confirmMenuBack = new ConfirmMenu(this.resList.Path_Back, cmRect, btnRect, true, message, style);
            this.confirmMenuBack.delegateFirstPushedFunc = new CommonBase.CallBackFunc(this.FirstPushedForExitButton);
            this.confirmMenuBack.pushedCallBackFunc = new CommonBase.CallBackFunc(this.SelectConfirmForBack);
            this.confirmMenuBack.scaleWidthForText = base.ratioWidth;
            this.confirmMenuBack.scaleHeightForText = base.ratioHeight;
            this.confirmMenuBack.offsetPosForWidth = (menuWidth / 2f - btnWidth) / 2f;
            this.confirmMenuBack.offsetPosForHeight = -(menuHeight / 2f) + (menuHeight / 2f - btnHeight) / 2f;
            this.confirmMenuBack.textOffsetPosition = new Vector2(0f, -(menuHeight / 4f) + 5f * base.ratioHeight);
            string path_SelBtn_Normal = this.resList.Path_SelBtn_Normal;
            string path_SelBtn_Select = this.resList.Path_SelBtn_Select;
            this.confirmMenuBack.AddButton(0, path_SelBtn_Normal, path_SelBtn_Select, path_SelBtn_Select, path_SelBtn_Normal, new Vector2(0f, 0f), this.resList.Message_Back_Ok, null);
            this.confirmMenuBack.AddButton(1, path_SelBtn_Normal, path_SelBtn_Select, path_SelBtn_Select, path_SelBtn_Normal, new Vector2(this.confirmMenuBack.offsetPosForWidth * 2f, 0f), this.resList.Message_Back_Cancel, null);
        }
        if (this.confirmMenuBack != null)
        {
            this.confirmMenuBack.Disp();
        }
    }

    private void SelectConfirmForBack(int index)
    {
        // OK (0) sets showLoading, which also locks the footer and page indicator, and fades to
        // the scene in Global.sceneTypeOfBack; Cancel only hides the dialog.
        this.confirmMenuBack.selectLocked = true;
        if (index == 0)
        {
            Global.showLoading = true;
            string sceneName = Global.GetSceneName(Global.sceneTypeOfBack);
            this.NextScreen(sceneName, GL_FADE_TYPE.NORMAL, Global.fadeDuration);
        }
        else
        {
            this.flgShowConfirmForBack = false;
        }
    }

    private void ShowConfirmMenuForBuying(int index)
    {
        // Closing the others leaves the progress dialog as the only visible menu; flgBoughtDisp is
        // left as it is.
        this.CloseConfirmMenuForAll();
        this.flgShowConfirmForBuying = true;
    }

    private void DispConfirmMenuForBuying()
    {
        if (!this.flgShowConfirmForBuying)
        {
            this.confirmMenuBuying = null;
            return;
        }
        if (this.confirmMenuBuying == null)
        {
            float menuWidth = this.resList.Path_Buying_w * base.ratioWidth;
            float menuHeight = this.resList.Path_Buying_h * base.ratioHeight;
            // Zero button size and no AddButton calls: this dialog is closed only from code, via
            // PaymentFinished, ShowConfirmMenuForBought, CloseConfirmMenuForAll or
            // SelectConfirmMenuForBuying.
            float btnWidth = 0f * base.ratioWidth;
            float btnHeight = 0f * base.ratioHeight;
            float offsetXForText = 0f * base.ratioWidth;
            float offsetPos = menuHeight;
            float x = (Screen.width - menuWidth) / 2f;
            float y = (Screen.height - menuHeight) / 2f - btnHeight * 1f / 2f;
            Rect cmRect = new Rect(x, y, menuWidth, menuHeight);
            Rect btnRect = new Rect(offsetXForText, offsetPos, btnWidth, btnHeight);
            string message = this.resList.Message_Buying_Switch_Start;
            // Wording is fixed when the menu is built: RESTORE gives restore text, GET_ITEM_INFO
            // item-fetch text, anything else buy text, so enumProc must be set before the flag is
            // raised.
            message += ((this.enumProc != SHOP_PAYMENT_PROC.RESTORE) ? ((this.enumProc != SHOP_PAYMENT_PROC.GET_ITEM_INFO) ? this.resList.Message_Buying_Switch_Buy : this.resList.Message_Buying_Switch_GetItem) : this.resList.Message_Buying_Switch_Restore);
            message += this.resList.Message_Buying_Switch_End;
            GUIStyle style = new GUIStyle();
            GUIStyleState styleState = new GUIStyleState();
            styleState.textColor = new Color(0f, 0f, 0f, 1f);
            style.normal = styleState;
            style.alignment = TextAnchor.MiddleCenter;
            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }
            this.confirmMenuBuying = new ConfirmMenu(this.resList.Path_Buying, cmRect, btnRect, false, message, style);
            this.confirmMenuBuying.scaleWidthForText = base.ratioWidth;
            this.confirmMenuBuying.scaleHeightForText = base.ratioHeight;
            // With a zero button width this is half the panel width.
            this.confirmMenuBuying.offsetPosForWidth = (menuWidth - btnWidth) / 2f;
            this.confirmMenuBuying.offsetPosForHeight = -(menuHeight / 2f) + (menuHeight / 2f - btnHeight) / 2f;
            this.confirmMenuBuying.textOffsetPosition = new Vector2(0f, -(menuHeight / 11f) + 12f * base.ratioHeight);
        }
        if (this.confirmMenuBuying != null)
        {
            this.confirmMenuBuying.Disp();
        }
    }

    private void SelectConfirmMenuForBuying(int index)
    {
        this.flgShowConfirmForBuying = false;
    }

    private void CloseConfirmMenuForAll()
    {
        // Clears the five dialog flags so their menus are discarded on the next Disp pass;
        // flgBoughtDisp and pushLock are not touched.
        this.flgShowConfirmForBuy = false;
        this.flgShowConfirmForBuying = false;
        this.flgShowConfirmForBought = false;
        this.flgShowConfirmForBack = false;
        this.flgShowConfirmForRestore = false;
    }

    private void ShowRestoreDialogForButton(int index)
    {
        this.ShowConfirmMenuForRestore();
    }

    private void ShowConfirmMenuForRestore()
    {
        this.CloseConfirmMenuForAll();
        // Always ends true, as in ShowConfirmForBack, because CloseConfirmMenuForAll clears the
        // flag just before.
        this.flgShowConfirmForRestore = ((!this.flgShowConfirmForRestore) ? true : false);
        if (this.confirmMenuRestore != null)
        {
            this.confirmMenuRestore.selectLocked = false;
        }
    }

    private void DispConfirmMenuForRestore()
    {
        if (!this.flgShowConfirmForRestore)
        {
            this.confirmMenuRestore = null;
            return;
        }
        if (this.confirmMenuRestore == null)
        {
            float menuWidth = this.resList.Path_Confirm_Restore_w * base.ratioWidth;
            float menuHeight = this.resList.Path_Confirm_Restore_h * base.ratioHeight;
            float btnWidth = this.resList.Path_Confirm_Restore_SelBtn_Select_w * base.ratioWidth;
            float btnHeight = this.resList.Path_Confirm_Restore_SelBtn_Select_h * base.ratioHeight;
            float offsetXForText = 0f * base.ratioWidth;
            // Restore buttons sit 75 scaled pixels below the panel height instead of 33, and the
            // text below is left-aligned, unlike the other dialogs.
            float offsetPos = menuHeight + 75f * base.ratioHeight;
            float x = (Screen.width - menuWidth) / 2f;
            float y = (Screen.height - menuHeight) / 2f - btnHeight * 1f / 2f;
            Rect cmRect = new Rect(x, y, menuWidth, menuHeight);
            Rect btnRect = new Rect(offsetXForText, offsetPos, btnWidth, btnHeight);
            GUIStyle style = new GUIStyle();
            GUIStyleState styleState = new GUIStyleState();
            styleState.textColor = new Color(0f, 0f, 0f, 1f);
            style.normal = styleState;
            style.alignment = TextAnchor.MiddleLeft;
            if (Global.fontForMessage != null)
            {
                style.font = Global.fontForMessage;
            }
            else
            {
                style.fontSize = 12;
            }
            this.confirmMenuRestore = new ConfirmMenu(this.resList.Path_Confirm_Restore, cmRect, btnRect, true, this.resList.Message_Confirm_Restore, style);
            this.confirmMenuRestore.delegateFirstPushedFunc = new CommonBase.CallBackFunc(this.FirstPushedForExitButton);
            this.confirmMenuRestore.pushedCallBackFunc = new CommonBase.CallBackFunc(this.SelectConfirmMenuForRestore);
            this.confirmMenuRestore.scaleWidthForText = base.ratioWidth;
            this.confirmMenuRestore.scaleHeightForText = base.ratioHeight;
            this.confirmMenuRestore.offsetPosForWidth = (menuWidth / 2f - btnWidth) / 2f;
            this.confirmMenuRestore.offsetPosForHeight = -(menuHeight / 2f) + (menuHeight / 2f - btnHeight) / 2f;
            this.confirmMenuRestore.textOffsetPosition = new Vector2(0f, -(menuHeight / 4f) + 5f * base.ratioHeight);
            string path_Confirm_Restore_SelBtn_Normal = this.resList.Path_Confirm_Restore_SelBtn_Normal;
            string path_Confirm_Restore_SelBtn_Select = this.resList.Path_Confirm_Restore_SelBtn_Select;
            this.confirmMenuRestore.AddButton(0, path_Confirm_Restore_SelBtn_Normal, path_Confirm_Restore_SelBtn_Select, path_Confirm_Restore_SelBtn_Select, path_Confirm_Restore_SelBtn_Normal, new Vector2(0f, 0f), this.resList.Message_Confirm_Restore_Ok, null);
            this.confirmMenuRestore.AddButton(1, path_Confirm_Restore_SelBtn_Normal, path_Confirm_Restore_SelBtn_Select, path_Confirm_Restore_SelBtn_Select, path_Confirm_Restore_SelBtn_Normal, new Vector2(this.confirmMenuRestore.offsetPosForWidth * 2f, 0f), this.resList.Message_Confirm_Restore_Cancel, null);
        }
        if (this.confirmMenuRestore != null)
        {
            this.confirmMenuRestore.Disp();
        }
    }

    private void SelectConfirmMenuForRestore(int index)
    {
        this.flgShowConfirmForRestore = false;
        this.confirmMenuRestore.selectLocked = true;
        if (index == 0)
        {
            // enumProc becomes RESTORE before the network check, so even the OFFLINE alert uses
            // restore wording through procName.
            this.enumProc = SHOP_PAYMENT_PROC.RESTORE;
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                this.ShowConfirmMenuForBought((int)GL_BOUGHT_TYPE.OFFLINE, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
            }
            else
            {
                this.ShowConfirmMenuForBuying(0);
                // Restore starts 0.5 s after the progress dialog is raised; pushLock holds until
                // ShowConfirmMenuForBought releases it on the result.
                base.StartCoroutine(this.ShowRestoreForWait(0.5f));
                Global.pushLock = true;
            }
        }
    }

    private IEnumerator ShowRestoreForWait(float time)
    {
        yield return new WaitForSeconds(time);
        BindAppStorePaymentPlugin.Restore();
    }

    private void BuyItemFromPaymentPlugin(string productID)
    {
        GL_ITEM_TYPE itemType;
        int count;
        // Product IDs that Global.GetItemType does not know are ignored: nothing is saved and
        // currentItemType stays as it was.
        bool found = Global.GetItemType(productID, out itemType, out count);
        if (!found)
        {
            return;
        }
        // Kept for the result alert that follows: heart bonus, success note and the ADD_TURN_10
        // scene exit.
        this.currentItemType = itemType;
        // For REMOVE_ADS and the types this range test admits, the saved count is 1 instead of the
        // looked-up count.
        if (itemType == GL_ITEM_TYPE.REMOVE_ADS || (itemType >= GL_ITEM_TYPE.ADD_HEART_1 && itemType >= GL_ITEM_TYPE.ADD_FULL_LIFE))
        {
            count = 1;
        }
        // Buying every puzzle grants ADD_PUZZLE_1 to ADD_PUZZLE_5 one each and also records
        // ADD_PUZZLE_ALL itself with its count.
        if (itemType == GL_ITEM_TYPE.ADD_PUZZLE_ALL)
        {
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_1, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_2, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_3, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_4, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_5, 1);
            SaveManager.BuyItem(itemType, count);
        }
        else
        {
            SaveManager.BuyItem(itemType, count);
        }
    }

    private void RestoreFromPaymentPlugin(string productID)
    {
        GL_ITEM_TYPE itemType;
        int count;
        // Same saving rules as BuyItemFromPaymentPlugin, but currentItemType is not set, so
        // restored items bring no heart bonus or item-specific note.
        bool found = Global.GetItemType(productID, out itemType, out count);
        if (!found)
        {
            return;
        }
        if (itemType == GL_ITEM_TYPE.REMOVE_ADS || (itemType >= GL_ITEM_TYPE.ADD_HEART_1 && itemType >= GL_ITEM_TYPE.ADD_FULL_LIFE))
        {
            count = 1;
        }
        if (itemType == GL_ITEM_TYPE.ADD_PUZZLE_ALL)
        {
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_1, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_2, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_3, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_4, 1);
            SaveManager.BuyItem(GL_ITEM_TYPE.ADD_PUZZLE_5, 1);
            SaveManager.BuyItem(itemType, count);
        }
        else
        {
            SaveManager.BuyItem(itemType, count);
        }
    }

    private void RecvItemInfoFromPaymentPlugin(string data)
    {
        // Expects "productId,title,price": e.g. "p1,Coins,$0.99" stores title "Coins" and price
        // "$0.99" wrapped in double quotes added here; later fields are ignored.
        string[] fields = data.Split(new char[]
        {
            ','
        });
        string productId = fields[0];
        string title = fields[1];
        string price = '"' + fields[2] + '"';
        ItemManager.SetTitle(productId, title);
        ItemManager.SetPrice(productId, price);
    }

    private ASP_REQUEST_TYPE ConvTypeNameToRequestType(string typeName)
    {
        ASP_REQUEST_TYPE result;
        // Matching is exact and case-sensitive; unknown names give NONE, which PaymentFinished
        // ignores.
        if (typeName.Equals("ItemId"))
        {
            result = ASP_REQUEST_TYPE.ITEM_ID;
        }
        else if (typeName.Equals("Buy"))
        {
            result = ASP_REQUEST_TYPE.BUY;
        }
        else if (typeName.Equals("Restore"))
        {
            result = ASP_REQUEST_TYPE.RESTORE_PROCESS;
        }
        else
        {
            result = ASP_REQUEST_TYPE.NONE;
        }
        return result;
    }

    private void FinishedFromPaymentPlugin(string typeName)
    {
        ASP_REQUEST_TYPE typeRequest = this.ConvTypeNameToRequestType(typeName);
        // Every finished notice counts as SUCCESS; the request kind alone decides what follows.
        ASP_BOUGHT_TYPE typeBought = ASP_BOUGHT_TYPE.SUCCESS;
        this.PaymentFinished(typeBought, typeRequest);
    }

    private void ErrorFromPaymentPlugin(string typeName)
    {
        // The reason is read back from the plugin, not the message: cancel, timeout and unknown
        // item ID map to their own kinds, anything else to ERROR.
        SHOP_ASP_RESULT errorCode = (SHOP_ASP_RESULT)BindAppStorePaymentPlugin.getErrorCode();
        ASP_BOUGHT_TYPE typeBought = ASP_BOUGHT_TYPE.ERROR;
        ASP_REQUEST_TYPE typeRequest = this.ConvTypeNameToRequestType(typeName);
        switch (errorCode)
        {
            case SHOP_ASP_RESULT.ERR_CANCELLED:
                typeBought = ASP_BOUGHT_TYPE.CANCEL;
                break;
            case SHOP_ASP_RESULT.ERR_TIMEOUT:
                typeBought = ASP_BOUGHT_TYPE.TIMEOUT;
                break;
            case SHOP_ASP_RESULT.ERR_ITEM_ID:
                typeBought = ASP_BOUGHT_TYPE.ITEM_ID_ERROR;
                break;
            default:
                typeBought = ASP_BOUGHT_TYPE.ERROR;
                break;
        }
        this.PaymentFinished(typeBought, typeRequest);
    }

    private void PaymentFinished(ASP_BOUGHT_TYPE typeBought, ASP_REQUEST_TYPE typeRequest)
    {
        switch (typeRequest)
        {
            // Buy and restore results open the native alert and release pushLock; restore also
            // updates the shop.
            case ASP_REQUEST_TYPE.BUY:
                this.ShowConfirmMenuForBought((int)typeBought, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
                Global.pushLock = false;
                break;
            case ASP_REQUEST_TYPE.RESTORE_PROCESS:
                this.ShowConfirmMenuForBought((int)typeBought, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
                Global.pushLock = false;
                this.itemShop.Update();
                break;
            case ASP_REQUEST_TYPE.ITEM_ID:
                // An item-info success only sets flgRecvPaymentItemList, letting DispItemList
                // build the shop; failures clear prices if no list has arrived yet and raise a
                // NO_ITEM_ID or RETRY alert.
                if (typeBought == ASP_BOUGHT_TYPE.SUCCESS)
                {
                    this.flgRecvPaymentItemList = true;
                }
                else if (typeBought == ASP_BOUGHT_TYPE.ITEM_ID_ERROR)
                {
                    if (!this.flgRecvPaymentItemList)
                    {
                        ItemManager.ClearPrice();
                    }
                    this.ShowConfirmMenuForBought((int)GL_BOUGHT_TYPE.NO_ITEM_ID, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
                }
                else
                {
                    if (!this.flgRecvPaymentItemList)
                    {
                        ItemManager.ClearPrice();
                    }
                    this.ShowConfirmMenuForBought((int)GL_BOUGHT_TYPE.RETRY, GL_ITEM_USE_TYPE.CONSUMABLE, GL_ITEM_TYPE.NONE);
                }
                typeRequest = ASP_REQUEST_TYPE.NONE;
                // The progress dialog closes on every item-info reply.
                this.flgShowConfirmForBuying = false;
                break;
        }
    }

    private void AlertSelectFromPaymentPlugin(string index)
    {
        // Every choice first dismisses the result alert; choice 1 also re-sends the item-info
        // request.
        int selectedIndex = int.Parse(index);
        this.SelectConfirmMenuForBought(0);
        if (selectedIndex == 1)
        {
            this.RequestPaymentItemInfo(0);
        }
    }

    private void DispArrow()
    {
        if (this.itemShop == null)
        {
            return;
        }
        // Arrows wait for the footer and, while ads show, for the ad line, since one of them
        // bounds the arrow row.
        if ((!Global.hideAds && this.adLine == null) || this.itemShop == null || this.btnFooter == null)
        {
            return;
        }
        float arrowWidth = this.resList.Path_Arrow_BtnSel_w * base.ratioWidth;
        float arrowHeight = this.resList.Path_Arrow_BtnSel_h * base.ratioHeight;
        float shopBottom = this.itemShop.rect.y + this.itemShop.rect.height;
        float lowerLimit = (!Global.hideAds && this.adLine != null) ? this.adLine.rect.y : this.btnFooter.btnRight.rect.y;
        // Centered between the shop's bottom and the lower limit: bottom 700, limit 900 and arrow
        // height 60 give (900−700)/2 + 700 − 30 = 770.
        float arrowY = (lowerLimit - shopBottom) / 2f + shopBottom - arrowHeight / 2f;
        if (this.btnArrowRight == null)
        {
            Texture texNextNormal = Resources.Load(this.resList.Path_Arrow_BtnSel_Next_Normal) as Texture;
            Texture texNextSelect = Resources.Load(this.resList.Path_Arrow_BtnSel_Next_Select) as Texture;
            // The right arrow sits 20 scaled pixels from the right edge, the left one 20 from the
            // left; both positions are fixed at creation.
            this.btnArrowRight = new CustomButton(new Rect(Screen.width - 20f * base.ratioWidth - arrowWidth, arrowY, arrowWidth, arrowHeight));
            this.btnArrowRight.SetRes(texNextNormal, texNextSelect, texNextSelect, texNextNormal);
            this.btnArrowRight.pushedCallBackFunc = new CommonBase.CallBackFunc(this.RightArrowPushed);
            this.btnArrowRight.animeFinenessForAlpha = 20f;
            this.btnArrowRight.depth = 1100L;
            // Visible only while a later page exists: with Count 3, pages 0 and 1 show it and page
            // 2 hides it.
            this.btnArrowRight.alphaColor = ((this.itemShop.selectPage < this.itemShop.Count - 1) ? 1f : 0f);
            this.btnArrowRight.animeFineness = 3f;
            this.btnArrowRight.Disp();
            this.btnArrowRight.ResetAnimeForAlpha();
        }
        if (this.btnArrowRight != null)
        {
            this.btnArrowRight.alphaColor = ((this.itemShop.selectPage < this.itemShop.Count - 1) ? 1f : 0f);
            // Arrows take no input during a flick or while any dialog or purchase is pending.
            this.btnArrowRight.selectLocked = ((this.itemShop.IsFlick || this.flgShowConfirmForBought || this.flgShowConfirmForBuy || this.flgShowConfirmForBack || this.flgShowConfirmForRestore || this.flgBoughtDisp || this.flgShowConfirmForBuying) ? true : false);
            this.btnArrowRight.Disp();
        }
        if (this.btnArrowLeft == null)
        {
            Texture texBackNormal = Resources.Load(this.resList.Path_Arrow_BtnSel_Back_Normal) as Texture;
            Texture texBackSelect = Resources.Load(this.resList.Path_Arrow_BtnSel_Back_Select) as Texture;
            this.btnArrowLeft = new CustomButton(new Rect(20f * base.ratioWidth, arrowY, arrowWidth, arrowHeight));
            this.btnArrowLeft.SetRes(texBackNormal, texBackSelect, texBackSelect, texBackNormal);
            this.btnArrowLeft.pushedCallBackFunc = new CommonBase.CallBackFunc(this.LeftArrowPushed);
            this.btnArrowLeft.animeFinenessForAlpha = 20f;
            this.btnArrowLeft.depth = 1100L;
            // Visible only when the current page is above 0.
            this.btnArrowLeft.alphaColor = ((this.itemShop.selectPage > 0) ? 1f : 0f);
            this.btnArrowLeft.animeFineness = 3f;
            this.btnArrowLeft.Disp();
            this.btnArrowLeft.ResetAnimeForAlpha();
        }
        if (this.btnArrowLeft != null)
        {
            this.btnArrowLeft.alphaColor = ((this.itemShop.selectPage > 0) ? 1f : 0f);
            this.btnArrowLeft.selectLocked = ((this.itemShop.IsFlick || this.flgShowConfirmForBought || this.flgShowConfirmForBuy || this.flgShowConfirmForBack || this.flgShowConfirmForRestore || this.flgBoughtDisp || this.flgShowConfirmForBuying) ? true : false);
            this.btnArrowLeft.Disp();
        }
    }

    public void RightArrowPushed(int index)
    {
        // Steps the shop one page; the indicator follows on the next DispTenTenTen through
        // selectPage.
        this.itemShop.selectPage++;
        this.AudioPlaySeForSlide(1);
    }

    public void LeftArrowPushed(int index)
    {
        this.itemShop.selectPage--;
        this.AudioPlaySeForSlide(-1);
    }

    public void AudioPlaySeForSlide(int index)
    {
        Global.SePlayOneShot(base.audio, this.audioSlide);
    }

    private void DispTenTenTen()
    {
        if (this.btnArrowLeft == null)
        {
            return;
        }
        // A single page gets no indicator.
        if (this.itemShop.Count == 1)
        {
            return;
        }
        if (this.pageIndex == null)
        {
            // 20 scaled pixels per page, centered: 4 pages at ratio 1 give a width of 80 starting
            // at screen center − 40.
            float indexWidth = 20f * base.ratioWidth * this.itemShop.Count;
            float indexHeight = 30f * base.ratioHeight;
            // The indicator's bottom edge is aligned with the arrows' bottom edge.
            float y = this.btnArrowLeft.rect.y + this.btnArrowLeft.rect.height - indexHeight;
            this.pageIndex = new TenTenTen(new Rect(Screen.width / 2f - indexWidth / 2f, y, indexWidth, indexHeight), this.itemShop.Count, new CommonBase.CallBackFunc(this.SetPageSkip), 40f);
        }
        if (this.pageIndex != null)
        {
            // Follows the shop page on each call; tapping the indicator calls SetPageSkip to jump
            // straight to that page.
            this.pageIndex.selectIndex = this.itemShop.selectPage;
            // Unlike the arrows, the indicator is also locked during scene loading.
            this.pageIndex.selectLocked = ((Global.showLoading || this.flgShowConfirmForBack || this.flgShowConfirmForBought || this.flgShowConfirmForBuy || this.flgShowConfirmForRestore || this.flgBoughtDisp || this.flgShowConfirmForBuying) ? true : false);
            this.pageIndex.Disp();
        }
    }

    private void SetPageSkip(int index)
    {
        this.itemShop.selectPage = index;
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }
}
