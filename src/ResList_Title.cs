using UnityEngine;

public static class ResList_Title {
	// 背景
	public static string Path_Bg = "Texture/Title/01title_bg";
	public static float Path_Bg_w = 640f;
	public static float Path_Bg_h = 1280f; 
	
	// タイトル
	public static string Path_Title = "Texture/Help/08help_moji";
	public static float Path_Title_w = 640f;
	public static float Path_Title_h = 72f; 
	
	// ロゴ
	public static string Path_Logo = "Texture/Title/01title_logo";
	public static float Path_Logo_w = 640f;
	public static float Path_Logo_h = 186f; 
	
	// 会社ロゴ
	public static string Path_Corp_Logo = "Texture/Title/01title_copy";
	public static float Path_Corp_Logo_w = 384f;
	public static float Path_Corp_Logo_h = 74f; 

	// メッセージ
	public static string Message_Exit = "ゲームを終了しますか？";
	/// <summary>
	/// An alternative exit prompt, offered in place of Message_Exit.
	/// </summary>
	public static string Message_Exit_Debug = "スコアMaxにして終了しますか？";
	public static string Message_Exit_Ok = "OK";
	public static string Message_Exit_Cancel = "キャンセル";

	public static string Message_SuspendedData = "Continueデータが消去されます。\nよろしいですか？";
	public static string Message_SuspendedData_Ok = "はい";
	public static string Message_SuspendedData_Cancel = "いいえ";
	
	public static string Message_DeleteLife = "リタイア扱いになり、ライフが\n一つ減ります。\nそれでもよろしいですか？";
	public static string Message_DeleteLife_Ok = "はい";
	public static string Message_DeleteLife_Cancel = "いいえ";
	
	// ライフ減少確認メッセージ
	public static string Path_DeleteLife = "Texture/Common/ConfirmMenu/00dialog_bg02";
	/// <summary>
	/// This dialog has the same width as the exit dialog but is taller (312 vs 184); its message
	/// spans three lines, while the exit message is a single line.
	/// </summary>
	public static float Path_DeleteLife_w = 404f;
	public static float Path_DeleteLife_h = 312f;

	// 終了確認メッセージ
	public static string Path_Exit = "Texture/Common/ConfirmMenu/00dialog_bg01";
	public static float Path_Exit_w = 404f;
	public static float Path_Exit_h = 184f;
	
	// 選択肢ボタン画像パス
	public static string Path_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	public static string Path_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	public static float  Path_SelBtn_Select_w = 174f;
	public static float  Path_SelBtn_Select_h = 70f;
}
