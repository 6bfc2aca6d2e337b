using UnityEngine;

/// <summary>
/// Static holder for the puzzle-select screen's texts, texture paths (Resources-style, no
/// extension) and sizes in pixels. The fields are public static and not readonly, so any script can
/// reassign them for the whole app. Path_Confirm_NoLife_Caption1_x has no initializer and starts at
/// 0f. Message_Confirm_NoLife starts as an empty string. Caption4's Y is written as 317 - 180,
/// which stores 137. Several fields point at the same texture (for example the Next and Back
/// arrows, and every 00dialog_short_n button). Changing one path therefore does not restyle its
/// twin; each field has to be edited on its own. The life purchase labels carry their price as
/// fixed text, so a price change means editing these strings.
/// </summary>
public static class ResList_SelPuzzle
{

	// ライフなしの時メッセージ キャプション1 X
	public static float Path_Confirm_NoLife_Caption1_x;

	// パズル画面背景
	public static string Path_Bg = "Texture/SelectPuzzle/02choose_bg";
	// パズル画面背景Width
	public static float Path_Bg_w = 640.0f;
	// パズル画面背景Height
	public static float Path_Bg_h = 1280.0f;

	// パズル画面 タイトル
	public static string Path_Title = "Texture/SelectPuzzle/02choose_moji_n";
	// パズル画面 タイトルWidth
	public static float Path_Title_w = 472.0f;
	// パズル画面 タイトルHeight
	public static float Path_Title_h = 40.0f;


	// パズルボタン 「次へ進む」ボタン 通常時
	public static string Path_Arrow_BtnSel1_Next_Normal = "Texture/Common/Arrow/02choose_arr_n";
	// パズルボタン 「次へ進む」ボタン 選択時
	public static string Path_Arrow_BtnSel1_Next_Select = "Texture/Common/Arrow/02choose_arr_f";
	// パズルボタン 「戻る」ボタン 通常時
	public static string Path_Arrow_BtnSel1_Back_Normal = "Texture/Common/Arrow/02choose_arr_n";
	// パズルボタン 「戻る」ボタン 選択時
	public static string Path_Arrow_BtnSel1_Back_Select = "Texture/Common/Arrow/02choose_arr_f";
	// パズルボタン 矢印ボタンWidth
	public static float Path_Arrow_BtnSel1_w = 64.0f;
	// パズルボタン 矢印ボタンHeight
	public static float Path_Arrow_BtnSel1_h = 112.0f;

	// パズル画面 帯
	public static string Path_Band = "Texture/SelectPuzzle/02choose_lineback";
	// パズル画面 帯Height
	public static float Path_Band_h = 590.0f;


	// パズルボタン 「次へ進む」ボタン 通常時
	public static string Path_Arrow_BtnSel2_Next_Normal = "Texture/SelectPuzzle/02choose_add_tab_n";
	// パズルボタン 「次へ進む」ボタン 選択時
	public static string Path_Arrow_BtnSel2_Next_Select = "Texture/SelectPuzzle/02choose_add_tab_f";
	// パズルボタン 「戻る」ボタン 通常時
	public static string Path_Arrow_BtnSel2_Back_Normal = "Texture/SelectPuzzle/02choose_add_tab_n";
	// パズルボタン 「戻る」ボタン 選択時
	public static string Path_Arrow_BtnSel2_Back_Select = "Texture/SelectPuzzle/02choose_add_tab_f";
	// パズルボタン 矢印ボタンWidth
	public static float Path_Arrow_BtnSel2_w = 354.0f;
	// パズルボタン 矢印ボタンHeight
	public static float Path_Arrow_BtnSel2_h = 54.0f;


	//############################################################
	// ゲーム実行確認ダイアログ――メッセージ
	public static string Message_Confirm_Play = "このパズルに挑戦しますか？";
	// ゲーム実行確認ダイアログ――「はい」ボタン 選択子
	public static string Message_Confirm_Play_Ok = "OK";
	// ゲーム実行確認ダイアログ――「キャンセル」ボタン 選択子
	public static string Message_Confirm_Play_Cancel = "キャンセル";
	// ゲーム実行確認ダイアログ(ライフ全快アイテム使用の場合) ――メッセージ
	public static string Message_Confirm_Play_Full_Life = "ライフがありません。\n「ライフ全快」アイテム\nを使用しますか？";

	// ゲーム実行確認ダイアログ背景(ライフ全快アイテム使用の場合)
	public static string Path_Confirm_Full_Life_Background = "Texture/Common/ConfirmMenu/00dialog_bg02";
	// ゲーム実行確認ダイアログ背景Width(ライフ全快アイテム使用の場合)
	public static float Path_Confirm_Full_Life_Background_w = 404.0f;
	// ゲーム実行確認ダイアログ背景Height(ライフ全快アイテム使用の場合)
	public static float Path_Confirm_Full_Life_Background_h = 312.0f;


	//############################################################
	// ライフなしダイアログ――メッセージ
	public static string Message_Confirm_NoLife = string.Empty;

	// ライフなしの時メッセージ 背景
	public static string Path_Confirm_NoLife_Background = "Texture/MainGame/03main_dialog_02";
	// ライフなしの時メッセージ 背景Width
	public static float Path_Confirm_NoLife_Background_w = 536.0f;
	// ライフなしの時メッセージ 背景Height
	public static float Path_Confirm_NoLife_Background_h = 592.0f;

	// ライフなしの時メッセージ キャプション1
	public static string Path_Confirm_NoLife_Caption1 = "Texture/MainGame/03main_dialog_logo02";
	// ライフなしの時メッセージ キャプション1 Y
	public static float Path_Confirm_NoLife_Caption1_y = 20.0f;
	// ライフなしの時メッセージ キャプション1 Width
	public static float Path_Confirm_NoLife_Caption1_w = 538.0f;
	// ライフなしの時メッセージ キャプション1 Height
	public static float Path_Confirm_NoLife_Caption1_h = 100.0f;

	// ライフなしの時メッセージ キャプション2
	public static string Path_Confirm_NoLife_Caption2 = "Texture/MainGame/03main_dialog_mes05";
	// ライフなしの時メッセージ キャプション2 X
	public static float Path_Confirm_NoLife_Caption2_x = 106.0f;
	// ライフなしの時メッセージ キャプション2 Y
	public static float Path_Confirm_NoLife_Caption2_y = 200.0f;
	// ライフなしの時メッセージ キャプション2 Width
	public static float Path_Confirm_NoLife_Caption2_w = 326.0f;
	// ライフなしの時メッセージ キャプション2 Height
	public static float Path_Confirm_NoLife_Caption2_h = 32.0f;

	// ライフなしの時メッセージ キャプション3
	public static string Path_Confirm_NoLife_Caption3 = "Texture/MainGame/03main_dialog_mes04";
	// ライフなしの時メッセージ キャプション3 X
	public static float Path_Confirm_NoLife_Caption3_x = 106.0f;
	// ライフなしの時メッセージ キャプション3 Y
	public static float Path_Confirm_NoLife_Caption3_y = 360.0f;
	// ライフなしの時メッセージ キャプション3 Width
	public static float Path_Confirm_NoLife_Caption3_w = 326.0f;
	// ライフなしの時メッセージ キャプション3 Height
	public static float Path_Confirm_NoLife_Caption3_h = 36.0f;

	// ライフなしの時メッセージ キャプション4
	public static string Path_Confirm_NoLife_Caption4 = "Texture/MainGame/03main_dialog_mes02";
	// ライフなしの時メッセージ キャプション4 X
	public static float Path_Confirm_NoLife_Caption4_x = 144.0f;
	// ライフなしの時メッセージ キャプション4 Y
	public static float Path_Confirm_NoLife_Caption4_y = 317.0f - 180.0f;
	// ライフなしの時メッセージ キャプション4 Width
	public static float Path_Confirm_NoLife_Caption4_w = 128.0f;
	// ライフなしの時メッセージ キャプション4 Height
	public static float Path_Confirm_NoLife_Caption4_h = 38.0f;



	// ライフなしの時メッセージ ボタン 通常時
	public static string Path_Confirm_Play_NoLife_Full_Normal = "Texture/MainGame/03main_dialog_btn01_n";
	// ライフなしの時メッセージ ボタン 選択時
	public static string Path_Confirm_Play_NoLife_Full_Select = "Texture/MainGame/03main_dialog_btn01_f";
	// ライフなしの時メッセージ ボタン Width
	public static float Path_Confirm_Play_NoLife_Full_Normal_w = 236.0f;
	// ライフなしの時メッセージ ボタン Height
	public static float Path_Confirm_Play_NoLife_Full_Normal_h = 106.0f;


	// ライフ購入ボタン 選択子 +1個
	public static string Message_Buy_01 = "+1個  85円";
	// ライフ購入ボタン 選択子 +3個
	public static string Message_Buy_03 = "+3個 250円";
	// ライフ購入ボタン 選択子 +6個
	public static string Message_Buy_06 = "+6個 450円";
	// ライフ購入ボタン 選択子 +9個
	public static string Message_Buy_09 = "+9個 600円";

	// ゲーム実行確認ダイアログ背景
	public static string Path_Confirm_Play = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// ゲーム実行確認ダイアログ背景Width
	public static float Path_Confirm_Play_w = 404.0f;
	// ゲーム実行確認ダイアログ背景Height
	public static float Path_Confirm_Play_h = 184.0f;

	// ゲーム実行確認ダイアログ――「はい」or「いいえ」ボタン 通常時
	public static string Path_Confirm_Play_BtnSel_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// ゲーム実行確認ダイアログ――「はい」or「いいえ」ボタン 選択時
	public static string Path_Confirm_Play_BtnSel_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// ゲーム実行確認ダイアログ――「はい」or「いいえ」ボタンWidth
	public static float Path_Confirm_Play_BtnSel_w = 174.0f;
	// ゲーム実行確認ダイアログ――「はい」or「いいえ」ボタンHeight
	public static float Path_Confirm_Play_BtnSel_h = 70.0f;

	//############################################################
	// ライフ追加ダイアログ
	public static string Path_Confirm_BuyHeart = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// ライフ追加ダイアログWidth
	public static float Path_Confirm_BuyHeart_w = 404.0f;
	// ライフ追加ダイアログHeight
	public static float Path_Confirm_BuyHeart_h = 184.0f;

	// ライフ追加ダイアログ――「はい」or「いいえ」ボタン 通常時
	public static string Path_Confirm_BuyHeart_BtnSel_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// ライフ追加ダイアログ――「はい」or「いいえ」ボタン 選択時
	public static string Path_Confirm_BuyHeart_BtnSel_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// ライフ追加ダイアログ――「はい」or「いいえ」ボタンWidth
	public static float Path_Confirm_BuyHeart_BtnSel_w = 174.0f;
	// ライフ追加ダイアログ――「はい」or「いいえ」ボタンHeight
	public static float Path_Confirm_BuyHeart_BtnSel_h = 70.0f;

	// ライフ追加ダイアログ――メッセージ前半
	public static string Message_Confirm_BuyHeart1 = "ライフが";
	// ライフ追加ダイアログ――メッセージ後半
	public static string Message_Confirm_BuyHeart2 = "個追加されました";
	// ライフ追加ダイアログ――「はい」ボタン 選択子
	public static string Message_Confirm_BuyHeart_Ok = "OK";
	// ライフ追加ダイアログ――「キャンセル」ボタン 選択子
	public static string Message_Confirm_BuyHeart_Cancel = "キャンセル";

	//############################################################
	// タイトル画面に戻りますか？――メッセージ
	public static string Message_Back = "タイトル画面に戻りますか？";
	// タイトルへ戻るダイアログ――「はい」ボタン 選択子
	public static string Message_Back_Ok = "OK";
	// タイトルへ戻るダイアログ――「キャンセル」ボタン 選択子
	public static string Message_Back_Cancel = "キャンセル";

	// タイトルへ戻るダイアログ背景
	public static string Path_Back = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// タイトルへ戻るダイアログ背景Width
	public static float Path_Back_w = 404.0f;
	// タイトルへ戻るダイアログ背景Height
	public static float Path_Back_h = 184.0f;

	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタン 通常時
	public static string Message_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタン 選択時
	public static string Message_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタンWidth
	public static float Message_SelBtn_Select_w = 174.0f;
	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタンHeight
	public static float Message_SelBtn_Select_h = 70.0f;

}
