/*
 * Holds resource paths, design sizes and Japanese message text for the shop screen and its
 * dialogs: back confirmation, purchase confirmation, restore, in-progress, result, retry, no-item
 * and timeout. Unlike ResList_Title, its members are instance fields, so callers need an instance
 * to read them. Each image path is paired with _w and _h values. Several dialogs reuse the same
 * background and short-button textures.
 */
using UnityEngine;

public class ResList_ShopForAppStore {

	// 背景画像
	public string Path_Bg = "Texture/SelectPuzzle/02choose_bg";
	/// <summary>
	/// The background design size of 640 × 1280 matches the title screen's background size.
	/// </summary>
	public float Path_Bg_w = 640f;
	public float Path_Bg_h = 1280f;

	// タイトル画像
	public string Path_Title = "Texture/Shop/04shop_moji";
	public float Path_Title_w = 640f;
	public float Path_Title_h = 72f;

	// 矢印のボタン画像パス
	public string Path_Arrow_BtnSel_Next_Normal = "Texture/Help/08help_next_n"; 
	public string Path_Arrow_BtnSel_Next_Select = "Texture/Help/08help_next_f"; 
	public string Path_Arrow_BtnSel_Back_Normal = "Texture/Help/08help_back_n";
	public string Path_Arrow_BtnSel_Back_Select = "Texture/Help/08help_back_f";
	public float Path_Arrow_BtnSel_w = 68f;
	public float Path_Arrow_BtnSel_h = 76f;

	// メッセージ(妥当かどうかの確認メッセージ)
	public string Message_Back_Sel = "\n\nパズル選択画面に戻りますか？";
	public string Message_Back_Game = "\n\nゲーム画面に戻りますか？";
	public string Message_Back_Def = "\n\n前の画面に戻りますか？";
	public string Message_Back_Add = "\n\n※アイテムはパズル中の画面にて\n左下の[Menu] > [アイテム] より\n使用する事ができます。※";
	public string Message_Back_Ok = "OK";
	public string Message_Back_Cancel = "キャンセル";
	
	// 確認メニュー：パスや設定等を確認する
	public string Path_Back = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public float Path_Back_w = 432f;
	public float Path_Back_h = 312f;
	
	public string Path_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public string Path_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public float Path_SelBtn_Select_w = 174f;
	public float Path_SelBtn_Select_h = 70f;
	
	// 購入確認メニュー：パスや設定等を確認する
	// メッセージ(妥当かどうかの確認メッセージ)
	public string Message_Confirm_Buy = "\n\nこのアイテムを購入しますか？\n\n※ 購入は通信状態の良い場所で実行\nしてください。アイテムデータが\n破損する恐れがあります。※";
	public string Message_Confirm_Buy_Ok = "OK";
	public string Message_Confirm_Buy_Cancel = "キャンセル";
	
	public string Path_Confirm_Buy = "Texture/Common/ConfirmMenu/00dialog_bg02_rev";
	public float Path_Confirm_Buy_w = 432f;
	public float Path_Confirm_Buy_h = 312f;
	
	public string Path_Confirm_Buy_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public string Path_Confirm_Buy_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public float Path_Confirm_Buy_SelBtn_Select_w = 174f;
	public float Path_Confirm_Buy_SelBtn_Select_h = 70f;

	// アイテムリスト取得開始ボタン
	public string Path_Btn_ItemGet_Normal = "Texture/Common/Button/04shop_rist_n";
	public string Path_Btn_ItemGet_Select = "Texture/Common/Button/04shop_rist_f";
	public float Path_Btn_ItemGet_w = 350f;
	public float Path_Btn_ItemGet_h = 96f;

	// 確認メニュー：リストア
	// メッセージ(妥当かどうかの確認メッセージ)
	public string Message_Confirm_Restore = "\n\n\n\n　　　　　リストアしますか？\n\n　パズル追加・バナー広告消去アイテム\n　の購入履歴を確認し購入済みの場合は\n　無料で再購入いたします。\n\n　※リストアは通信状態の良い場所で\n　実行してください。アイテムデータが\n　破損する恐れがあります。";
	public string Message_Confirm_Restore_Ok = "OK";
	public string Message_Confirm_Restore_Cancel = "キャンセル";
	public string Path_Confirm_Restore = "Texture/Common/ConfirmMenu/00dialog_bg03";
	public float Path_Confirm_Restore_w = 444f;
	public float Path_Confirm_Restore_h = 480f;
	public string Path_Confirm_Restore_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public string Path_Confirm_Restore_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public float Path_Confirm_Restore_SelBtn_Select_w = 174f;
	public float Path_Confirm_Restore_SelBtn_Select_h = 70f;
	
	// リストア準備中メッセージ
	public string Message_Buying_Switch_Restore = "リストア中";
	public string Message_Buying_Switch_GetItem = "アイテムリストを取得中";
	public string Message_Buying_Switch_Buy = "購入処理中";
	public string Message_Buying_Switch_Start = "";
	public string Message_Buying_Switch_End = "です...\n画面遷移しないように\n注意して下さい";
	public string Path_Buying = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public float Path_Buying_w = 404f;
	public float Path_Buying_h = 150f;

	// リストア完了メッセージ
	public string Message_Result_Switch_Restore = "リストア";
	public string Message_Result_Switch_Buy = "購入";
	public string Message_Result_Btn_Ok = "OK";
	public string Message_Result_Cancel = "キャンセルしました";
	public string Message_Result_Offline_Start = "オフラインのため";
	public string Message_Result_Offline_End = "\nできません";

	// String.Startを0で区切っているのは現物合わせの為
	public string Message_Result_Success_Start_C = "";//プラグイン版
	public string Message_Result_Success_End_C = "しました";
	public string Message_Result_Success_Note_C = "\n\n※アイテムはパズル中の画面にて\n左下の[Menu] > [アイテム] より\n使用する事ができます。※";
	public string Message_Result_Success_Start_NC = "\n\n";//プラグインなし版
	public string Message_Result_Success_End_NC = "しました";
	public string Message_Result_Success_Note_NC = "\n\n※アイテムの効果が反映されました※";

	/// <summary>
	/// One note per item kind, each starting with two blank lines and saying where the added item
	/// takes effect.
	/// </summary>
	public string Message_Result_Success_Note_TurnCount = "\n\n[手数]が追加されました。\n[OK]ボタンをタップすると\nゲーム画面に戻ります。";
	public string Message_Result_Success_Note_FullRecover = "\n\n[ライフ全快]が追加されました。\nライフが０の時にゲームを開始す\nる時にご使用になれます。";
	public string Message_Result_Success_Note_AddLife = "\n\n[ライフ枠]が追加されました。\nゲーム選択画面に戻ると追加され\nた[ライフ枠]が反映されます。";
	
	// 購入・リストア処理中メッセージ(リトライ確認)
	public string Message_Result_ReTry_Title = "購入処理の応答が遅れて\nいます。\n応答があるまでしばらく\nお待ち下さい。";
	public string Message_Result_ReTry_Note = "";
	public string Message_Result_ReTry_Err_Title = "通信エラーが発生しました";
	public string Message_Result_ReTry_Err_Note = "通信状態が悪い為、アイテムリストが取得できませんでした。\n電波状態の良い場所で再度お試しください。";
	public string Message_Result_ReTry_Err_OkBtn = " リトライ";
	public string Message_Result_ReTry_Err_CancelBtn = "キャンセル";
	
	// アイテムリスト取得中メッセージ
	public string Message_Result_NoItem_Title = "通信エラーが発生しました";
	public string Message_Result_NoItem_Note = "通信状態が悪い為、アイテムリストが取得できませんでした。\n電波状態の良い場所で再度お試しください。";
	public string Message_Result_NoItem_OkBtn = " リトライ";
	public string Message_Result_NoItem_CancelBtn = "キャンセル";

	// 購入・リストア・アイテムリスト処理中メッセージ(タイムアウト時)
	public string Message_Result_Timeout_GetItem_Title = "サーバから応答がありませんでした";
	public string Message_Result_Timeout_GetItem_Note = "時間を置いて再度お試しください。";
	public string Message_Result_Timeout_Restore_Title = "リストアの応答が遅れて\nいます。\n応答があるまでしばらく\nお待ち下さい。";
	public string Message_Result_Timeout_Restore_Note = "";
	public string Message_Result_Timeout_Buy_Title = "購入処理の応答が遅れて\nいます。\n応答があるまでしばらく\nお待ち下さい。";
	public string Message_Result_Timeout_Buy_Note = "";

	// String.Startを0で区切っているのは現物合わせの為
	public string Message_Result_Failed_Start = "";
	public string Message_Result_Failed_End = "できませんでした";
}
