/*
 * Holds the game's texture paths, on-screen sizes and Japanese UI strings as public static fields.
 * They are grouped into one static class per area: shared parts, the game screen, help, and three
 * logo scenes. No member runs logic. Most texture entries are a folder-style path with no file
 * extension, followed by matching _w and _h floats. Digit entries keep only a file-name stem. The
 * fields are neither const nor readonly, so any code can reassign them at run time, and every
 * later reader sees the new value.
 */
using UnityEngine;

//-------------------------------------------------
//	  Common用パスリスト
//-------------------------------------------------
public static class ResList_Common
{
	/// <summary>
	/// Unlike every other _Space field, this one has no initializer, so it holds the default 0.0f
	/// until some code assigns it.
	/// </summary>
	public static float Path_StartLevel_Num_Space;	// パズル開始時の「LEVEL」ロゴの各文字間スペース

	/// <summary>
	/// Despite the WhiteScreen name, the path points into the Shop texture folder, and no size is
	/// stored for it.
	/// </summary>
	public static string Path_WhiteScreen = "Texture/Shop/04shop_bg";

	//-------------------------------------------------
	//	メンバカード
	//-------------------------------------------------
	public static string Path_Card_Conv_Base = "Texture/SelectPuzzle/02choose_pic_";
	/// <summary>
	/// This is Path_Card_Conv_Base with "01_" appended. Both end in an underscore, so each is a
	/// stem for a longer name rather than a complete path. Editing one does not update the other.
	/// </summary>
	public static string Path_Card_Conv_Base_1 = "Texture/SelectPuzzle/02choose_pic_01_";
	/// <summary>
	/// ResList_Game.Path_Card_None holds the identical path, and that class also stores a 304x432
	/// size for it. The two are independent fields, so a change to one leaves the other untouched.
	/// </summary>
	public static string Path_Card_None = "Texture/Common/Card/05wall_pic_n";
	public static string Path_Card_New = "Texture/Common/Etc/02choose_new";
	public static float Path_Card_New_w = 54.0f;
	public static float Path_Card_New_h = 26.0f;
	public static string Path_Card_Cleard = "Texture/Common/Etc/02choose_cleard";
	public static float Path_Card_Cleard_w = 264.0f;
	public static float Path_Card_Cleard_h = 48.0f;
	public static string Path_Card_Name = "Texture/SelectPuzzle/02choose_name0";
	public static float Path_Card_Name_w = 262.0f;
	public static float Path_Card_Name_h = 50.0f;
	public static string Path_Card_Buy = "Texture/SelectPuzzle/02choose_buylogo";
	public static float Path_Card_Buy_w = 261.0f;
	public static float Path_Card_Buy_h = 60.0f;
	/// <summary>
	/// Button textures follow a suffix pattern: _n for the normal state, _f for the selected state
	/// and, where present, _d for disabled. A single _w/_h pair covers every state of one button.
	/// </summary>
	public static string Path_Card_Buy_SelBtn_Normal = "Texture/SelectPuzzle/02choose_buy_n";
	public static string Path_Card_Buy_SelBtn_Select = "Texture/SelectPuzzle/02choose_buy_f";
	public static float Path_Card_Buy_SelBtn_w = 268.0f;
	public static float Path_Card_Buy_SelBtn_h = 78.0f;

	// Shopボタン
	public static string Path_Shop_Buy_SelBtn_Normal = "Texture/Common/Button/04shop_buy_n";
	public static string Path_Shop_Buy_SelBtn_Select = "Texture/Common/Button/04shop_buy_f";
	/// <summary>
	/// The shop button's disabled state reuses the 06item_use_on texture, the same path as
	/// Path_Use_SelBtn_DisabledForAds, so both states show one image.
	/// </summary>
	public static string Path_Shop_Buy_SelBtn_Disabled = "Texture/Common/Button/06item_use_on";
	public static float Path_Shop_Buy_SelBtn_w = 136.0f;
	public static float Path_Shop_Buy_SelBtn_h = 60.0f;

	// Useボタン
	public static string Path_Use_SelBtn_Normal = "Texture/Common/Button/06item_use_n";
	public static string Path_Use_SelBtn_Select = "Texture/Common/Button/06item_use_f";
	/// <summary>
	/// The use button has two disabled textures: this _d one and the _on one on the next line.
	/// </summary>
	public static string Path_Use_SelBtn_Disabled = "Texture/Common/Button/06item_use_d";
	public static string Path_Use_SelBtn_DisabledForAds = "Texture/Common/Button/06item_use_on";
	public static float Path_Use_SelBtn_w = 136.0f;
	public static float Path_Use_SelBtn_h = 60.0f;
	public static string Message_Use_Cnt_Start = "";
	/// <summary>
	/// The end string is 回, the Japanese counter for times.
	/// </summary>
	public static string Message_Use_Cnt_End = "回";

	//-------------------------------------------------
	//	共通選択ボタン
	//-------------------------------------------------
	public static string Path_OnOff_SelBtn_Normal = "Texture/Common/Button/03main_onoff_off";
	public static string Path_OnOff_SelBtn_Select = "Texture/Common/Button/03main_onoff_on";
	public static float Path_OnOff_SelBtn_w = 190.0f;
	public static float Path_OnOff_SelBtn_h = 50.0f;

	//-------------------------------------------------
	//	ゲーム開始時のカウントダウン
	//-------------------------------------------------
	public static string Path_CntDown_1 = "Texture/MainGame/03main_count_1";
	public static float Path_CntDown_1_w = 122.0f;
	public static float Path_CntDown_1_h = 174.0f;
	public static string Path_CntDown_2 = "Texture/MainGame/03main_count_2";
	public static float Path_CntDown_2_w = 122.0f;
	public static float Path_CntDown_2_h = 174.0f;
	public static string Path_CntDown_3 = "Texture/MainGame/03main_count_3";
	public static float Path_CntDown_3_w = 122.0f;
	public static float Path_CntDown_3_h = 174.0f;
	public static string Path_CntDown_Start = "Texture/MainGame/03main_start";
	public static float Path_CntDown_Start_w = 446.0f;
	public static float Path_CntDown_Start_h = 134.0f;

	//-------------------------------------------------
	//	ヘルプ中の進行度
	//-------------------------------------------------
	public static string Path_Pager_SelBtn_Normal = "Texture/Help/08help_page_n";
	/// <summary>
	/// Only the selected pager image has no _n/_f suffix. The 10x10 size is stored under Select
	/// alone.
	/// </summary>
	public static string Path_Pager_SelBtn_Select = "Texture/Help/08help_page";
	public static float Path_Pager_SelBtn_Select_w = 10.0f;
	public static float Path_Pager_SelBtn_Select_h = 10.0f;

	//-------------------------------------------------
	//	パズル選択のフリーモード等で表示する「LEVEL ２３４」(大)
	//-------------------------------------------------
	public static string Path_LevelNumber_Label = "Texture/Common/Number/02choose_level";
	public static float Path_LevelNumber_Label_w = 56.0f;
	public static float Path_LevelNumber_Label_h = 34.0f;
	/// <summary>
	/// The stem 02choose_pie_ is shared by LevelNumberSmall, TargetScore and Pieces. Renaming these
	/// digit images would affect all four groups.
	/// </summary>
	public static string Path_LevelNumber_Num = "02choose_pie_"; /* 数値(0)～(9) */
	public static float Path_LevelNumber_Num_w = 24.0f;
	public static float Path_LevelNumber_Num_h = 34.0f;
	public static float Path_LevelNumber_Num_Space = 5.0f;

	//-------------------------------------------------
	//	ゲームメニューに表示する「LEVEL ２３４」(小)
	//-------------------------------------------------
	public static string Path_LevelNumberSmall_Label = "Texture/Common/Number/02choose_level";
	public static float Path_LevelNumberSmall_Label_w = 56.0f;
	public static float Path_LevelNumberSmall_Label_h = 36.0f;
	public static string Path_LevelNumberSmall_Num = "02choose_pie_"; /* 数値(0)～(9) */
	public static float Path_LevelNumberSmall_Num_w = 24.0f;
	public static float Path_LevelNumberSmall_Num_h = 34.0f;
	public static float Path_LevelNumberSmall_Num_Space = 12.0f;

	//-------------------------------------------------
	//	ゲーム開始時に表示する「START LEVEL ２３４」
	//-------------------------------------------------
	public static string Path_StartLevel_Label = "Texture/Common/Number/03main_start_level";
	public static float Path_StartLevel_Label_w = 206.0f;
	public static float Path_StartLevel_Label_h = 64.0f;
	/// <summary>
	/// PageNumber uses the same 03main_start_ stem with its own size, 30x42 instead of 46x64.
	/// Resizing one group therefore does not resize the other.
	/// </summary>
	public static string Path_StartLevel_Num = "03main_start_"; /* 数値(0)～(9) */
	public static float Path_StartLevel_Num_w = 46.0f;
	public static float Path_StartLevel_Num_h = 64.0f;

	//-------------------------------------------------
	//	ゲーム開始時に表示する「SCORE：」
	//-------------------------------------------------
	public static string Path_LocalScore_Label = "Texture/Common/Number/03main_score";
	public static float Path_LocalScore_Label_w = 104.0f;
	public static float Path_LocalScore_Label_h = 34.0f;
	/// <summary>
	/// TurnCount uses the same 03main_sco_ stem with an identical 24x34 size and 16 spacing.
	/// </summary>
	public static string Path_LocalScore_Num = "03main_sco_"; /* 数値(0)～(9) */
	public static float Path_LocalScore_Num_w = 24.0f;
	public static float Path_LocalScore_Num_h = 34.0f;
	public static float Path_LocalScore_Num_Space = 16.0f;

	//-------------------------------------------------
	//	累計ゲームスコア
	//-------------------------------------------------
	public static string Path_TotalScore_Label = "Texture/Common/Number/02choose_sco";
	public static float Path_TotalScore_Label_w = 92.0f;
	public static float Path_TotalScore_Label_h = 58.0f;
	/// <summary>
	/// This stem is the label file name 02choose_sco plus a trailing underscore, so the label and
	/// its digits differ by one character.
	/// </summary>
	public static string Path_TotalScore_Num = "02choose_sco_"; /* 数値(0)～(9) */
	public static float Path_TotalScore_Num_w = 24.0f;
	public static float Path_TotalScore_Num_h = 34.0f;
	public static float Path_TotalScore_Num_Space = 22.0f;

	//-------------------------------------------------
	//	「???/???　合計獲得スコア」ロゴ
	//-------------------------------------------------
	public static string Path_TargetScore_Label = "Texture/Common/Number/02choose_koukai";
	public static float Path_TargetScore_Label_w = 234.0f;
	public static float Path_TargetScore_Label_h = 28.0f;
	public static string Path_TargetScore_Num = "02choose_pie_"; /* 数値(0)～(9) */
	public static float Path_TargetScore_Num_w = 24.0f;
	public static float Path_TargetScore_Num_h = 34.0f;
	public static float Path_TargetScore_Num_Space = 10.0f;

	//-------------------------------------------------
	//	経過時間
	//-------------------------------------------------
	public static string Path_LocalTime_Label = "Texture/Common/Number/03main_timelogo";
	public static float Path_LocalTime_Label_w = 88.0f;
	public static float Path_LocalTime_Label_h = 34.0f;
	/// <summary>
	/// The time group has a label, a label spacing and a separate 176x36 "using" image, but no
	/// digit stem of its own.
	/// </summary>
	public static float Path_LocalTime_Label_Space = 5.0f;
	public static string Path_LocalTime_Using = "Texture/Common/Number/02choose_using";
	public static float Path_LocalTime_Using_w = 176.0f;
	public static float Path_LocalTime_Using_h = 36.0f;

	//-------------------------------------------------
	//	クリアした時にロゴの横に表示する記録時間(mm:ss:ff)
	//-------------------------------------------------
	public static string Path_RecordTime_Label = "Texture/Common/Number/03main_recordlogo";
	public static float Path_RecordTime_Label_w = 112.0f;
	public static float Path_RecordTime_Label_h = 34.0f;
	/// <summary>
	/// The record-time group stores only a label and its 8.0f spacing.
	/// </summary>
	public static float Path_RecordTime_Label_Space = 8.0f;

	//-------------------------------------------------
	//	GIVE UPロゴ
	//-------------------------------------------------
	public static string Path_GiveUp_Back = "Texture/MainGame/halftone";
	public static string Path_GiveUp = "Texture/MainGame/03main_gameover_logo";
	public static float Path_GiveUp_w = 580.0f;
	public static float Path_GiveUp_h = 390.0f;

	//-------------------------------------------------
	//	TURNCOUNT
	//-------------------------------------------------
	public static string Path_TurnCount_Label_Never_Complete = "Texture/Common/Number/03main_tekazu02";
	public static string Path_TurnCount_Num_Never_Complete = "03main_tekazu_";
	public static string Path_TurnCount_Label = "Texture/MainGame/03main_tekazu";
	public static float Path_TurnCount_Label_w = 104.0f;
	public static float Path_TurnCount_Label_h = 34.0f;
	public static string Path_TurnCount_Num = "03main_sco_"; /* 数値(0)～(9) */
	public static float Path_TurnCount_Num_w = 24.0f;
	public static float Path_TurnCount_Num_h = 34.0f;
	public static float Path_TurnCount_Num_Space = 16.0f;

	//-------------------------------------------------
	//	成長ゲージ台
	//-------------------------------------------------
	public static float Path_LifeMark_Back_w = 640.0f;
	public static float Path_LifeMark_Back_h = 50.0f;
	public static string Path_LifeMark_Back = "Texture/Common/Number/02choose_life_back";
	public static float Path_LifeMark_Label_w = 34.0f;
	public static float Path_LifeMark_Label_h = 34.0f;
	public static string Path_LifeMark_Full = "Texture/Common/Number/02choose_life_heart01";
	public static string Path_LifeMark_Empty = "Texture/Common/Number/02choose_life_heart02";
	public static string Path_LifeMark_UnAvailable = "Texture/Common/Number/02choose_life_heart03";

	//-------------------------------------------------
	//	成長ゲージに表示する回復時間
	//-------------------------------------------------
	public static float Path_TimeForRevival_w = 44.0f;
	public static float Path_TimeForRevival_h = 50.0f;
	public static string Path_TimeForRevival = "Texture/Common/Number/02choose_life_logo";
	public static float Path_TimeForRevival_Num_w = 24.0f;
	public static float Path_TimeForRevival_Num_h = 34.0f;
	public static string Path_TimeForRevival_Num = "02number_life_"; /* 数値(0)～(9) */
	public static float Path_TimeForRevival_Colon_w = 14.0f;
	public static float Path_TimeForRevival_Colon_h = 36.0f;
	public static string Path_TimeForRevival_Colon = "Texture/Common/Number/02choose_life_colon";

	//-------------------------------------------------
	//	ページ番号
	//-------------------------------------------------
	public static string Path_PageNumber_Num = "03main_start_"; /* 数値(0)～(9) */
	public static float Path_PageNumber_Num_w = 30.0f;
	public static float Path_PageNumber_Num_h = 42.0f;
	/// <summary>
	/// The separator shares the 30x42 size of the page digits, and the digits are spaced 2.0f
	/// apart.
	/// </summary>
	public static string Path_PageNumber_Colon = "Texture/Common/Number/03main_start_slash";
	public static float Path_PageNumber_Colon_w = 30.0f;
	public static float Path_PageNumber_Colon_h = 42.0f;
	public static float Path_PageNumber_Num_Space = 2.0f;

	//-------------------------------------------------
	//	基本時間
	//-------------------------------------------------
	public static string Path_BaseTime_Num = "02choose_time_"; /* 数値(0)～(9) */
	public static float Path_BaseTime_Num_w = 24.0f;
	public static float Path_BaseTime_Num_h = 34.0f;
	public static float Path_BaseTime_Num_Space = 10.0f;
	public static string Path_BaseTime_Colon = "Texture/Common/Number/02choose_time_colon";
	public static float Path_BaseTime_Colon_w = 14.0f;
	public static float Path_BaseTime_Colon_h = 34.0f;

	//-------------------------------------------------
	//	獲得ピース数を示す「スクロール数値」用パス
	//-------------------------------------------------
	public static string Path_Pieces_Label = "Texture/Common/Number/02choose_pie";
	public static float Path_Pieces_Label_w = 108.0f;
	public static float Path_Pieces_Label_h = 34.0f;
	public static string Path_Pieces_Num = "02choose_pie_"; /* 数値(0)～(9) */
	public static float Path_Pieces_Num_w = 24.0f;
	public static float Path_Pieces_Num_h = 34.0f;
	public static float Path_Pieces_Num_Space = 12.0f;

	//-------------------------------------------------
	//	スコア表示で使用する数値
	//-------------------------------------------------
	public static string Path_NumberString_Base = "Texture/Common/Number/";
	public static string Path_RollNumber_Base = "Texture/Common/Number/";

	//-------------------------------------------------
	//	全体で共有しているエフェクト用パス
	//-------------------------------------------------
	public static string Path_Effect_LightBall = "Texture/Common/Etc/hikari";
	public static string Path_Effect_LostTurnMark = "Texture/Common/Etc/lost_turn_mark";
}

//-------------------------------------------------
//	ゲーム画面用パスリスト
//-------------------------------------------------
public static class ResList_Game
{
	//-------------------------------------------------
	//	ゲームクリア、新記録時のロゴ
	//-------------------------------------------------
	public static string Path_Msg_Complete = "Texture/MainGame/03main_comp";
	public static float Path_Msg_Complete_w = 608.0f;
	public static float Path_Msg_Complete_h = 110.0f;
	public static string Path_Msg_Challenge = "Texture/MainGame/03main_new";
	public static float Path_Msg_Challenge_w = 606.0f;
	public static float Path_Msg_Challenge_h = 56.0f;
	public static string Path_Msg_BarBarBar = "Texture/MainGame/03main_bar";
	public static float Path_Msg_BarBarBar_w = 550.0f;
	public static float Path_Msg_BarBarBar_h = 150.0f;
	public static string Path_Msg_777 = "Texture/MainGame/03main_777";
	public static float Path_Msg_777_w = 550.0f;
	public static float Path_Msg_777_h = 150.0f;

	//-------------------------------------------------
	//	ゲーム画面メッセージリスト
	//-------------------------------------------------
	public static string Message_Recover_TurnCount = "手数を+10回復します。";
	public static string Message_Suspended = "ゲームを中断してタイトルに\n戻りますか？";
	public static string Message_ReTry = "このレベルを最初から\nやり直しますか？";
	public static string Message_Back_Sel = "パズル選択画面へ戻りますか？";
	public static string Message_Back_Title = "このパズルをあきらめて、\n別のパズルに挑戦しますか？\n※リタイアすると、ライフが\n１つ失われます。";
	public static string Message_Exit = "ゲームを終了しますか？";
	public static string Message_GameOver = "手数がなくなりました。\nゲームを続けますか？";

	//-------------------------------------------------
	//	トップメニューで使用する部品
	//-------------------------------------------------
	public static string Path_Menu_BtnSel_Normal = "Texture/Common/ConfirmMenu/00dialog_long_n";
	public static string Path_Menu_BtnSel_Select = "Texture/Common/ConfirmMenu/00dialog_long_f";
	public static string Path_Menu_BtnSel_Disabled = "Texture/Common/ConfirmMenu/00dialog_long_d";
	public static float Path_Menu_BtnSel_w = 380.0f;
	public static float Path_Menu_BtnSel_h = 60.0f;
	public static string Path_Menu_Bg = "Texture/Common/ConfirmMenu/03main_menubg";

	public static string Message_GameOver_Giveup = "続ける\n手数を+10回";
	public static string Message_GameOver_Continue = "あきらめる";

	// トップメニューメッセージリスト
	public static string Message_Menu_Setup = "環境設定";
	/// <summary>
	/// The label is padded with eight ideographic spaces (U+3000). Changing the padding changes how
	/// wide the text runs.
	/// </summary>
	public static string Message_Menu_Setup_Sound = "サウンド\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
	/// <summary>
	/// The padding here is five ideographic spaces, one ASCII space, then three more ideographic
	/// spaces. Its width therefore differs from the sound label's padding.
	/// </summary>
	public static string Message_Menu_Setup_Search = "ピースサーチ\u3000\u3000\u3000\u3000\u3000 \u3000\u3000\u3000";
	public static string Message_Menu_Item = "アイテム";
	public static string Message_Menu_Break = "ゲーム中断";
	public static string Message_Menu_Help = "ヘルプ";
	public static string Message_Menu_ReTry = "リトライ";
	public static string Message_Menu_Sel = "パズル選択";
	public static string Message_Menu_Title = "リタイア";
	public static string Message_Menu_Exit = "ゲーム終了";

	//-------------------------------------------------
	//	移動ピース数、踏んだピース数
	//-------------------------------------------------
	public static string Path_PieceCount1 = "Texture/MainGame/03main_start02";
	public static float Path_PieceCount1_w = 338.0f;
	public static float Path_PieceCount1_h = 64.0f;
	public static string Path_PieceCount2 = "Texture/MainGame/03main_start03";
	public static float Path_PieceCount2_w = 153.0f;
	public static float Path_PieceCount2_h = 64.0f;
	public static string Path_PieceCountNumber = "03main_turncount_"; /* 数値(0)～(9) */
	public static float Path_PieceCountNumber_w = 46.0f;
	public static float Path_PieceCountNumber_h = 64.0f;

	//-------------------------------------------------
	//	メニューの各サブメニュー背景
	//-------------------------------------------------
	public static string Path_SubMenu_Bg = "Texture/Common/ConfirmMenu/00dialog_bg01";
	public static float Path_SubMenu_Bg_w = 404.0f;
	public static float Path_SubMenu_Bg_h = 184.0f;
	public static string Path_SubMenu_Title_Bg = "Texture/Common/ConfirmMenu/00dialog_bg02";
	public static float Path_SubMenu_Title_Bg_w = 404.0f;
	public static float Path_SubMenu_Title_Bg_h = 312.0f;
	public static string Message_SubMenu_SelBtn_Ok = "OK";
	public static string Message_SubMenu_SelBtn_Cancel = "キャンセル";
	public static string Path_SubMenu_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_SubMenu_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static string Path_SubMenu_SelBtn_Disabled = "Texture/Common/ConfirmMenu/00dialog_short_d";
	public static float Path_SubMenu_SelBtn_w = 174.0f;
	public static float Path_SubMenu_SelBtn_h = 70.0f;

	//-------------------------------------------------
	//	残り手数ゼロ時、手数追加処理の確認メッセージ(小)
	//-------------------------------------------------
	public static string Path_Continue_Bg = "Texture/MainGame/03main_dialog_03";
	public static float Path_Continue_Bg_w = 538.0f;
	public static float Path_Continue_Bg_h = 398.0f;
	public static string Path_Continue_Caption1 = "Texture/MainGame/03main_dialog_mes06";
	public static float Path_Continue_Caption1_w = 372.0f;
	public static float Path_Continue_Caption1_h = 68.0f;
	public static string Path_Continue_Caption2 = "Texture/MainGame/03main_dialog_mes07";
	public static float Path_Continue_Caption2_w = 312.0f;
	public static float Path_Continue_Caption2_h = 80.0f;
	public static string Path_Continue_BuyBtn_Normal = "Texture/MainGame/03main_dialog_btn02_n";
	public static string Path_Continue_BuyBtn_Select = "Texture/MainGame/03main_dialog_btn02_f";
	public static string Path_Continue_BuyBtn_Disabled = "Texture/MainGame/03main_dialog_btn02_d";
	public static float Path_Continue_BuyBtn_w = 236.0f;
	public static float Path_Continue_BuyBtn_h = 106.0f;
	public static string Path_Continue_CancelBtn_Normal = "Texture/MainGame/03main_dialog_btn03_n";
	public static string Path_Continue_CancelBtn_Select = "Texture/MainGame/03main_dialog_btn03_f";
	public static string Path_Continue_CancelBtn_Disabled = "Texture/MainGame/03main_dialog_btn03_d";
	public static float Path_Continue_CancelBtn_w = 232.0f;
	public static float Path_Continue_CancelBtn_h = 56.0f;

	//-------------------------------------------------
	//	アイテム使用確認メッセージ(小)
	//-------------------------------------------------
	public static string Message_Dialog_ItemUse = "このアイテムを使いますか？";
	public static string Message_Dialog_ItemUse_Ok = "OK";
	public static string Message_Dialog_ItemUse_Cancel = "キャンセル";
	public static string Path_Dialog_ItemUse = "Texture/Common/ConfirmMenu/00dialog_bg01";
	public static float Path_Dialog_ItemUse_w = 404.0f;
	public static float Path_Dialog_ItemUse_h = 184.0f;
	public static string Path_Dialog_ItemUse_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_Dialog_ItemUse_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static string Path_Dialog_ItemUse_SelBtn_Disabled = "Texture/Common/ConfirmMenu/00dialog_short_d";
	public static float Path_Dialog_ItemUse_SelBtn_w = 174.0f;
	public static float Path_Dialog_ItemUse_SelBtn_h = 70.0f;

	//-------------------------------------------------
	//	アイテム使用完了メッセージ(小)
	//-------------------------------------------------
	public static string Message_Dialog_ItemWasUsed_Ok = "OK";
	/// <summary>
	/// The 00dialog_bg02_rev background at 460x312 is reused by the ItemWasUsed, ConReTry,
	/// Hint_Pinch and Hint_General groups. SubMenu_Title_Bg uses 00dialog_bg02 at 404x312 instead.
	/// </summary>
	public static string Path_Dialog_ItemWasUsed = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public static float Path_Dialog_ItemWasUsed_w = 460.0f;
	public static float Path_Dialog_ItemWasUsed_h = 312.0f;
	public static string Path_Dialog_ItemWasUsed_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_Dialog_ItemWasUsed_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static string Path_Dialog_ItemWasUsed_SelBtn_Disabled = "Texture/Common/ConfirmMenu/00dialog_short_d";
	public static float Path_Dialog_ItemWasUsed_SelBtn_w = 174.0f;
	public static float Path_Dialog_ItemWasUsed_SelBtn_h = 70.0f;

	//-------------------------------------------------
	//	リトライ確認メッセージ(小)
	//-------------------------------------------------
	public static string Message_Dialog_ConReTry = "\nパズルを最初から始めると\nクリアタイムの記録が可能です。\nこのパズルを新しく始めますか？\n※ピースの状態はリセットされます※";
	public static string Message_Dialog_ConReTry_Ok = "OK";
	public static string Message_Dialog_ConReTry_Cancel = "キャンセル";
	public static string Path_Dialog_ConReTry = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public static float Path_Dialog_ConReTry_w = 460.0f;
	public static float Path_Dialog_ConReTry_h = 312.0f;
	public static string Path_Dialog_ConReTry_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_Dialog_ConReTry_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static string Path_Dialog_ConReTry_SelBtn_Disabled = "Texture/Common/ConfirmMenu/00dialog_short_d";
	public static float Path_Dialog_ConReTry_SelBtn_w = 174.0f;
	public static float Path_Dialog_ConReTry_SelBtn_h = 70.0f;

	//-------------------------------------------------
	//	ピンチ操作操作指南(小)
	//-------------------------------------------------
	public static string Message_Dialog_Hint_Pinch = "\n２本指で画面を拡大/縮小できます。\nピースを画面端に移動させると\n画面をスクロールする事もできます！";
	public static string Message_Dialog_Hint_Pinch_Ok = "OK";
	public static string Path_Dialog_Hint_Pinch = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public static float Path_Dialog_Hint_Pinch_w = 460.0f;
	public static float Path_Dialog_Hint_Pinch_h = 312.0f;
	public static string Path_Dialog_Hint_Pinch_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_Dialog_Hint_Pinch_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static string Path_Dialog_Hint_Pinch_SelBtn_Disabled = "Texture/Common/ConfirmMenu/00dialog_short_d";
	public static float Path_Dialog_Hint_Pinch_SelBtn_w = 174.0f;
	public static float Path_Dialog_Hint_Pinch_SelBtn_h = 70.0f;

	/// <summary>
	/// The pinch illustration is 334x372 and has no state variants.
	/// </summary>
	public static string Path_Hint_Pinch = "Texture/MainGame/03main_pinch";
	public static float Path_Hint_Pinch_w = 334.0f;
	public static float Path_Hint_Pinch_h = 372.0f;

	//-------------------------------------------------
	//	その他操作指南(小)
	//-------------------------------------------------
	public static string Message_Dialog_Hint_General_Ok = "OK";
	public static string Path_Dialog_Hint_General = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public static float Path_Dialog_Hint_General_w = 460.0f;
	public static float Path_Dialog_Hint_General_h = 312.0f;
	public static string Path_Dialog_Hint_General_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_Dialog_Hint_General_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static string Path_Dialog_Hint_General_SelBtn_Disabled = "Texture/Common/ConfirmMenu/00dialog_short_d";
	public static float Path_Dialog_Hint_General_SelBtn_w = 174.0f;
	public static float Path_Dialog_Hint_General_SelBtn_h = 70.0f;

	/// <summary>
	/// The Scramble, AutoSave and SelfShining texts sit after the Hint_General fields, which carry
	/// only an OK label and textures, not a message of their own.
	/// </summary>
	public static string Message_Dialog_Hint_Scramble = "\n「チャンスタイム」発動中は\nスロットの絵柄が揃いやすくなるぞ！\nどんどんピースをはめよう！";

	public static string Message_Dialog_Hint_AutoSave = "\nパズルの進行状態を１ピース毎に\n保存できます。\nアプリが終了しても、保存場所から\nパズルを再開する事が可能です。\n※「Menu」内の「環境設定」から\nオートセーブのON/OFF切替ができます※";

	public static string Message_Dialog_Hint_SelfShining = "\n残りピースが少なくなると\nはめていないピースが発光して\n位置を知らせてくれます！";



	//-------------------------------------------------
	//	メンバカード
	//-------------------------------------------------
	public static float Path_Card_Normal_w = 304.0f;
	public static float Path_Card_Normal_h = 432.0f;
	public static string Path_Card_None = "Texture/Common/Card/05wall_pic_n";
	public static float Path_Card_None_w = 304.0f;
	public static float Path_Card_None_h = 432.0f;

	//-------------------------------------------------
	//	成長ゲージ台
	//-------------------------------------------------
	public static string Path_LevelUp_AddLife = "Texture/Common/ConfirmMenu/03main_levelup_01";
	public static float Path_LevelUp_AddLife_w = 538.0f;
	public static float Path_LevelUp_AddLife_h = 292.0f;
	public static string Path_LevelUp = "Texture/Common/ConfirmMenu/03main_levelup_02";
	public static float Path_LevelUp_w = 538.0f;
	public static float Path_LevelUp_h = 292.0f;

	//-------------------------------------------------
	//	新記録アナウンス用パス
	//-------------------------------------------------
	public static string Path_NewRecord = "Texture/MainGame/03main_newrecord";
	public static float Path_NewRecord_w = 524.0f;
	public static float Path_NewRecord_h = 58.0f;

	//-------------------------------------------------
	//	スロット特殊情報画像
	//-------------------------------------------------
	public static string Path_Slot_Definition_Bar = "Texture/MainGame/03main_bar_02";
	public static float Path_Slot_Definition_Bar_w = 148.0f;
	public static float Path_Slot_Definition_Bar_h = 36.0f;
	public static string Path_Slot_Definition_777 = "Texture/MainGame/03main_777_02";
	public static float Path_Slot_Definition_777_w = 148.0f;
	public static float Path_Slot_Definition_777_h = 36.0f;

	//-------------------------------------------------
	//	チャンスタイム表示用画像
	//-------------------------------------------------
	public static string Path_Scramble_Msg_Warning = "Texture/MainGame/03main_scr_01";
	public static float Path_Scramble_Msg_Warning_w = 640.0f;
	public static float Path_Scramble_Msg_Warning_h = 336.0f;
	public static string Path_Scramble_Msg_Start = "Texture/MainGame/03main_scr_02";
	public static float Path_Scramble_Msg_Start_w = 640.0f;
	public static float Path_Scramble_Msg_Start_h = 262.0f;

	//-------------------------------------------------
	//	各ボタン
	//-------------------------------------------------
	public static string Path_Button_On = "Texture/Common/Button/03main_onoff_on";
	public static float Path_Button_On_w = 190.0f;
	public static float Path_Button_On_h = 50.0f;
	public static string Path_Button_Off = "Texture/Common/Button/03main_onoff_off";
	public static float Path_Button_Off_w = 190.0f;
	public static float Path_Button_Off_h = 50.0f;
}

//-------------------------------------------------
//	ヘルプ画面で使用するパスリスト
//-------------------------------------------------
public static class ResList_Help
{
	/// <summary>
	/// The help background comes from the SelectPuzzle folder at 640x1280. The title strip is
	/// 640x72.
	/// </summary>
	public static string Path_Bg = "Texture/SelectPuzzle/02choose_bg";
	public static float Path_Bg_w = 640.0f;
	public static float Path_Bg_h = 1280.0f;
	public static string Path_Title = "Texture/Help/08help_moji";
	public static float Path_Title_w = 640.0f;
	public static float Path_Title_h = 72.0f;

	//-------------------------------------------------
	//	ページ戻しボタン用
	//-------------------------------------------------
	public static string Path_Arrow_BtnSel_Next_Normal = "Texture/Help/08help_next_n";
	public static string Path_Arrow_BtnSel_Next_Select = "Texture/Help/08help_next_f";
	public static string Path_Arrow_BtnSel_Back_Normal = "Texture/Help/08help_back_n";
	public static string Path_Arrow_BtnSel_Back_Select = "Texture/Help/08help_back_f";
	public static float Path_Arrow_BtnSel_w = 68.0f;
	public static float Path_Arrow_BtnSel_h = 76.0f;

	/// <summary>
	/// Three back prompts cover the title, game and default targets. All three share the OK/Cancel
	/// labels and the 404x184 background below.
	/// </summary>
	public static string Message_Back_Title = "タイトル画面に戻りますか？";
	public static string Message_Back_Game = "ゲーム画面に戻りますか？";
	public static string Message_Back_Def = "前の画面に戻りますか？";
	public static string Message_Back_Ok = "OK";
	public static string Message_Back_Cancel = "キャンセル";
	public static string Path_Back = "Texture/Common/ConfirmMenu/00dialog_bg01";
	public static float Path_Back_w = 404.0f;
	public static float Path_Back_h = 184.0f;
	/// <summary>
	/// Despite the Message_ prefix, these two fields hold the short dialog button texture paths.
	/// The 174x70 size is stored under the Select name only.
	/// </summary>
	public static string Message_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Message_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static float Message_SelBtn_Select_w = 174.0f;
	public static float Message_SelBtn_Select_h = 70.0f;
}

//-------------------------------------------------
//	Logo(LogoColor)シーン用パスリスト
//-------------------------------------------------
public static class ResList_LogoColor
{
	/// <summary>
	/// The logo scene has one image at 396x306.
	/// </summary>
	public static string Path_Logo = "Texture/Logo/00rogo_zentefen";
	public static float Path_Logo_w = 396.0f;
	public static float Path_Logo_h = 306.0f;
}

//-------------------------------------------------
//	Logo(LogoTalbeLia)シーン用パスリスト
//-------------------------------------------------
public static class ResList_LogoTalbeLia
{
	/// <summary>
	/// Path_Logo and Path_Logo_Anime hold the same string but are separate fields. Editing one does
	/// not change the other.
	/// </summary>
	public static string Path_Logo = "Texture/Logo/rogoanime";
	public static float Path_Logo_w = 550.0f;
	public static float Path_Logo_h = 400.0f;
	public static string Path_Logo_Anime = "Texture/Logo/rogoanime";
	/// <summary>
	/// Next_Wait_Tick is a float, while the bounds below are ints. Mixing them in arithmetic
	/// promotes the ints to float.
	/// </summary>
	public static float Next_Wait_Tick = 2.0f;
	/// <summary>
	/// The start bound is 1 and the end bound is 50.
	/// </summary>
	public static int Path_Logo_Start = 1;
	public static int Path_Logo_End = 50;
}

//-------------------------------------------------
//	Logo(LogoValravik)シーン用パスリスト
//-------------------------------------------------
public static class ResList_LogoValravik
{
	/// <summary>
	/// This logo is 192x207, the smallest of the three logo scenes.
	/// </summary>
	public static string Path_Logo = "Texture/Logo/00rogo_mjg";
	public static float Path_Logo_w = 192.0f;
	public static float Path_Logo_h = 207.0f;
}
