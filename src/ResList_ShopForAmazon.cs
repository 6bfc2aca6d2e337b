/*
 * Holds the resource paths, pixel sizes and message texts for the shop screen and its dialogs:
 * back confirmation, purchase confirmation, market update notice, purchase in progress and
 * purchase result. Unlike the selection screen lists these are instance fields, so code needs an
 * object of the class to read them, and each object starts with its own copy of the values set by
 * the field initializers. Several messages are split into start, end and note pieces, and many
 * texts begin with blank lines, so their vertical placement inside a dialog comes from the text
 * itself.
 */
using UnityEngine;

/// <summary>
/// Most member names and types match those of ResList_ShopForAndroid, but this class has no restore
/// confirmation fields and no item-specific success notes.
/// </summary>
public class ResList_ShopForAmazon
{

	// ショップ画面
	// ショップ画面背景
	public string Path_Bg = "Texture/SelectPuzzle/02choose_bg";
	// ショップ画面背景Width
	public float Path_Bg_w = 640.0f;
	// ショップ画面背景Height
	public float Path_Bg_h = 1280.0f;

	// ショップ画面 タイトル
	public string Path_Title = "Texture/Shop/04shop_moji";
	// ショップ画面 タイトルWidth
	public float Path_Title_w = 640.0f;
	// ショップ画面 タイトルHeight
	public float Path_Title_h = 72.0f;


	// 「次へ進む」ボタン 通常時
	public string Path_Arrow_BtnSel_Next_Normal = "Texture/Help/08help_next_n";
	// 「次へ進む」ボタン 選択時
	public string Path_Arrow_BtnSel_Next_Select = "Texture/Help/08help_next_f";
	// 「戻る」ボタン 通常時
	public string Path_Arrow_BtnSel_Back_Normal = "Texture/Help/08help_back_n";
	// 「戻る」ボタン 選択時
	public string Path_Arrow_BtnSel_Back_Select = "Texture/Help/08help_back_f";
	// 矢印ボタンWidth
	public float Path_Arrow_BtnSel_w = 68.0f;
	// 矢印ボタンHeight
	public float Path_Arrow_BtnSel_h = 76.0f;


	//############################################################
	// 戻る確認　パズル選択画面に戻りますか？
	public string Message_Back_Sel = "\n\nパズル選択画面に戻りますか？";
	// 戻る確認　ゲーム画面に戻りますか？
	public string Message_Back_Game = "\n\nゲーム画面に戻りますか？";
	// 戻る確認　前の画面に戻りますか？
	public string Message_Back_Def = "\n\n前の画面に戻りますか？";
	/// <summary>
	/// An extra note saying that items are used from the Menu and Item entries at the lower left
	/// during a puzzle; it starts with two line breaks, so it sits two lines below any text it
	/// follows.
	/// </summary>
	public string Message_Back_Add = "\n\n" +
				 "※アイテムはパズル中の画面にて\n" +
				 "左下の[Menu] > [アイテム] より\n" +
				 "使用する事ができます。※";

	// OK系
	public string Message_Back_Ok = "OK";
	// キャンセル
	public string Message_Back_Cancel = "キャンセル";

	// 戻る確認ダイアログ背景
	public string Path_Back = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	// 戻る確認ダイアログ背景Width
	public float Path_Back_w = 432.0f;
	// 戻る確認ダイアログ背景Height
	public float Path_Back_h = 312.0f;

	// 戻る確認ダイアログ――「はい」or「いいえ」ボタン 通常時
	public string Path_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// 戻る確認ダイアログ――「はい」or「いいえ」ボタン 選択時
	public string Path_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// 戻る確認ダイアログ――「はい」or「いいえ」ボタンWidth
	public float Path_SelBtn_Select_w = 174.0f;
	// 戻る確認ダイアログ――「はい」or「いいえ」ボタンHeight
	public float Path_SelBtn_Select_h = 70.0f;



	// 購入確認ダイアログ――メッセージ
	public string Message_Confirm_Buy = "\n\n" +
				"このアイテムを購入しますか？\n\n" +
				"※ 購入は通信状態の良い場所で実行\n" +
				"してください。アイテムデータが\n" +
				"破損する恐れがあります。※";
	// 購入確認ダイアログ――「はい」ボタン 選択子
	public string Message_Confirm_Buy_Ok = "OK";
	// 購入確認ダイアログ――「キャンセル」ボタン 選択子
	public string Message_Confirm_Buy_Cancel = "キャンセル";

	// 購入確認ダイアログ背景
	public string Path_Confirm_Buy = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	// 購入確認ダイアログ背景Width
	public float Path_Confirm_Buy_w = 432.0f;
	// 購入確認ダイアログ背景Height
	public float Path_Confirm_Buy_h = 312.0f;

	// 購入確認ダイアログ――「はい」or「いいえ」ボタン 通常時
	public string Path_Confirm_Buy_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// 購入確認ダイアログ――「はい」or「いいえ」ボタン 選択時
	public string Path_Confirm_Buy_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// 購入確認ダイアログ――「はい」or「いいえ」ボタンWidth
	public float Path_Confirm_Buy_SelBtn_Select_w = 174.0f;
	// 購入確認ダイアログ――「はい」or「いいえ」ボタンHeight
	public float Path_Confirm_Buy_SelBtn_Select_h = 70.0f;


	//############################################################
	// マーケットアプリをアップデートして下さい
	public string Message_MarketUp = "マーケットアプリを\nアップデートして下さい";
	// OK系
	public string Message_MarketUp_Ok = "OK";

	// マーケットアプリをアップデートして下さいのダイアログ背景
	public string Path_MarketUp = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// マーケットアプリをアップデートして下さいのダイアログ背景Width
	public float Path_MarketUp_w = 404.0f;
	// マーケットアプリをアップデートして下さいのダイアログ背景Height
	public float Path_MarketUp_h = 184.0f;

	// マーケットアプリをアップデートして下さいのダイアログ――通常時
	public string Path_MarketUp_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// マーケットアプリをアップデートして下さいのダイアログ――選択時
	public string Path_MarketUp_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// マーケットアプリをアップデートして下さいのダイアログ――ボタンWidth
	public float Path_MarketUp_SelBtn_w = 174.0f;
	// マーケットアプリをアップデートして下さいのダイアログ――ボタンHeight
	public float Path_MarketUp_SelBtn_h = 70.0f;



	//############################################################
	// 処理中ダイアログ
	public string Message_Buying_Switch_Restore = string.Empty;
	// 購入処理中
	public string Message_Buying_Switch_Buy = "購入処理中";
	/// <summary>
	/// The end piece of the in-progress message opens with a sentence ending, so it reads as a
	/// sentence only after a Switch text such as the purchase-in-progress one above; its line
	/// breaks then split the warning not to change screens over three lines.
	/// </summary>
	public string Message_Buying_Switch_Start = string.Empty;
	public string Message_Buying_Switch_End = "です...\n画面遷移しないように\n注意して下さい";
	/// <summary>
	/// The in-progress dialog pairs the short button texture with 404 by 150, while the buttons in
	/// this class pair the same path with 174 by 70, so sizes are kept per use and not per texture.
	/// </summary>
	public string Path_Buying = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public float Path_Buying_w = 404.0f;
	public float Path_Buying_h = 150.0f;
	//############################################################
	// 結果ダイアログ
	public string Message_Result_Switch_Restore = string.Empty;
	/// <summary>
	/// The success, offline and timeout end pieces below are verb endings meaning done, cannot and
	/// could not, which form whole sentences only after a noun such as this purchase word.
	/// </summary>
	public string Message_Result_Switch_Buy = "購入";
	/// <summary>
	/// Success and failure results each have their own OK text, background and button fields, so
	/// the two dialogs can be restyled separately.
	/// </summary>
	public string Message_Result_Success_Btn_Ok = "OK";
	public string Message_Result_NotSuccess_Btn_Ok = "OK";
	public string Path_Result_Success = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public float Path_Result_Success_w = 432.0f;
	public float Path_Result_Success_h = 312.0f;
	public string Path_Result_Success_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public string Path_Result_Success_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public float Path_Result_Success_SelBtn_w = 174.0f;
	public float Path_Result_Success_SelBtn_h = 70.0f;
	/// <summary>
	/// The failure background gives this texture a width of 420, where the other dialogs using the
	/// same path give 404; each dialog keeps its own size.
	/// </summary>
	public string Path_Result_NotSuccess = "Texture/Common/ConfirmMenu/00dialog_bg01";
	public float Path_Result_NotSuccess_w = 420.0f;
	public float Path_Result_NotSuccess_h = 184.0f;
	public string Path_Result_NotSuccess_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public string Path_Result_NotSuccess_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public float Path_Result_NotSuccess_SelBtn_w = 174.0f;
	public float Path_Result_NotSuccess_SelBtn_h = 70.0f;

	// キャンセル時
	public string Message_Result_Cancel = "キャンセルしました";
	// オフライン時
	public string Message_Result_Offline_Start = "オフラインのため";
	/// <summary>
	/// The offline pieces say that it is because of being offline and that it cannot be done, with
	/// no line break between them.
	/// </summary>
	public string Message_Result_Offline_End = "できません";
	// 成功時
	public string Message_Result_Success_Start_C = "\n\n";
	/// <summary>
	/// The success start is two line breaks and the end a verb ending meaning done; the C and NC
	/// groups share the same start and end and differ only in their notes.
	/// </summary>
	public string Message_Result_Success_End_C = "しました";
	/// <summary>
	/// The C note points to the item menu during a puzzle, in the same words as the back
	/// confirmation note above.
	/// </summary>
	public string Message_Result_Success_Note_C = "\n\n" +
					"※アイテムはパズル中の画面にて\n" +
					"左下の[Menu] > [アイテム] より\n" +
					"使用する事ができます。※";


	public string Message_Result_Success_Start_NC = "\n\n";
	public string Message_Result_Success_End_NC = "しました";
	/// <summary>
	/// The NC note says the item effect has been applied, so it fits items that need no further
	/// step from the player.
	/// </summary>
	public string Message_Result_Success_Note_NC = "\n\n" +
					"※アイテムの効果が反映されました※";


	// 通信エラー時
	public string Message_Result_ReTry_Title = "\n\n" +
			"通信エラーが発生しました";
	/// <summary>
	/// The retry note follows the communication error title in wording, both begin with two line
	/// breaks, and it asks the player to try again where the connection is good.
	/// </summary>
	public string Message_Result_ReTry_Note = "\n\n" +
			"※通信状態の良い場所で再度試行\n" +
			"してください。※";

	// タイムアウト時
	public string Message_Result_Timeout_Start = string.Empty;
	/// <summary>
	/// The timeout end piece means could not, so, like the other end pieces, it forms a sentence
	/// only after a noun such as the purchase word.
	/// </summary>
	public string Message_Result_Timeout_End = "できませんでした";
}
