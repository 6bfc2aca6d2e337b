/*
 * Holds, as static fields, the resource paths, pixel sizes and message texts for the wallpaper
 * selection screen and its dialogs: save confirmation, saving in progress, saved, save error,
 * return to title and exit. Each dialog is described by a background texture path with a width and
 * height, a button texture pair for the normal and selected states with its own size, and the
 * texts shown on it. The fields are public static and neither const nor readonly, so any code can
 * read them without an instance and can also reassign them at runtime, and every later reader sees
 * the new value.
 */
using UnityEngine;

/// <summary>
/// Several dialogs here name the same texture paths, such as the dialog background and the short
/// button texture, but each one keeps its own width and height fields. The saving label even gives
/// the short button texture 202 by 92 instead of the 174 by 70 used for buttons, so resizing one
/// dialog means editing its own fields and leaves the others unchanged.
/// </summary>
public static class ResList_SelWall
{

	// 壁紙画面背景
	public static string Path_Bg = "Texture/SelectPuzzle/02choose_bg";
	// 壁紙画面背景Width
	public static float Path_Bg_w = 640.0f;
	// 壁紙画面背景Height
	public static float Path_Bg_h = 1280.0f;

	// 壁紙画面 タイトル
	public static string Path_Title = "Texture/SelectWallpaper/05wall_moji";
	// 壁紙画面 タイトルWidth
	public static float Path_Title_w = 640.0f;
	// 壁紙画面 タイトルHeight
	public static float Path_Title_h = 72.0f;


	// 矢印ボタン 通常時
	public static string Path_Arrow_BtnSel_Normal = "Texture/Common/Arrow/02choose_arr_n";
	// 矢印ボタン 選択時
	public static string Path_Arrow_BtnSel_Select = "Texture/Common/Arrow/02choose_arr_f";
	// 矢印ボタンWidth
	public static float Path_Arrow_BtnSel_w = 64.0f;
	// 矢印ボタンHeight
	public static float Path_Arrow_BtnSel_h = 112.0f;


	// 壁紙画面 未選択カード
	public static string Path_Card_None = "Texture/Common/Card/05wall_pic_n";


	//############################################################
	// この画像を保存しますか？――メッセージ
	public static string Message_SaveSel = "この画像を保存しますか？";
	// 画像保存ダイアログ――「はい」ボタン 選択子
	public static string Message_SaveSel_Ok = "OK";
	// 画像保存ダイアログ――「キャンセル」ボタン 選択子
	public static string Message_SaveSel_Cancel = "キャンセル";

	// 画像保存ダイアログ背景
	public static string Path_SaveSel = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// 画像保存ダイアログ背景Width
	public static float Path_SaveSel_w = 404.0f;
	// 画像保存ダイアログ背景Height
	public static float Path_SaveSel_h = 184.0f;

	// 画像保存ダイアログ――「はい」or「いいえ」ボタン 通常時
	public static string Path_SaveSel_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// 画像保存ダイアログ――「はい」or「いいえ」ボタン 選択時
	public static string Path_SaveSel_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// 画像保存ダイアログ――「はい」or「いいえ」ボタンWidth
	public static float Path_SaveSel_SelBtn_w = 174.0f;
	// 画像保存ダイアログ――「はい」or「いいえ」ボタンHeight
	public static float Path_SaveSel_SelBtn_h = 70.0f;

	//############################################################
	// タイトル画面に戻りますか？――メッセージ
	public static string Message_RetTitle = "タイトル画面に戻りますか？";
	// タイトルへ戻るダイアログ――「はい」ボタン 選択子
	public static string Message_Ok = "OK";
	// タイトルへ戻るダイアログ――「キャンセル」ボタン 選択子
	public static string Message_Cancel = "キャンセル";

	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタン 通常時
	public static string Path_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタン 選択時
	public static string Path_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタンWidth
	public static float Path_SelBtn_w = 174.0f;
	// タイトルへ戻るダイアログ――「はい」or「いいえ」ボタンHeight
	public static float Path_SelBtn_h = 70.0f;

	//############################################################
	// 保存中です...
	public static string Path_Dialog_bg01 = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// 保存中です...Width
	public static float Path_Dialog_bg01_w = 404.0f;
	// 保存中です...Height
	public static float Path_Dialog_bg01_h = 184.0f;

	// 保存中です...メッセージ
	public static string Message_Saving = "保存中です...";
	// 保存中です...この文字列の背景
	public static string Path_Dialog_Saving = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// 保存中です...この文字列の背景Width
	public static float Path_Dialog_Saving_w = 202.0f;
	// 保存中です...この文字列の背景Height
	public static float Path_Dialog_Saving_h = 92.0f;

	/// <summary>
	/// The line breaks in this saved message are written in by hand, and one of them falls inside a
	/// word, so the text is wrapped for a fixed width and any wording change needs the breaks
	/// redone; the bracketed parts name device settings menus.
	/// </summary>
	public static string Message_Saved = "画像を保存しました\n端末の[壁紙設定]から[ギャ\nラリー]を選択すると保存し\nた画像を選べます";
	/// <summary>
	/// A second saved message that names different settings menus. Nothing in this class picks
	/// between the two texts; both share the background and size fields below, and its hand-placed
	/// breaks need the same care when edited.
	/// </summary>
	public static string Message_Saved_ios = "画像を保存しました\n端末の[設定]から[壁紙]\nを選択すると保存し\nた画像を選べます";

	// 画像を保存しましたダイアログ 背景
	public static string Path_Saved = "Texture/Common/ConfirmMenu/00dialog_bg02";
	// 画像を保存しましたダイアログ 背景Width
	public static float Path_Saved_w = 408.0f;
	// 画像を保存しましたダイアログ 背景Height
	public static float Path_Saved_h = 312.0f;

	//############################################################
	// 画像を保存できませんでした！――メッセージ
	public static string Message_SaveErr = "保存できませんでした";

	// 画像を保存できませんでした背景
	public static string Path_SaveErr = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// 画像を保存できませんでした背景Width
	public static float Path_SaveErr_w = 404.0f;
	// 画像を保存できませんでした背景Height
	public static float Path_SaveErr_h = 184.0f;

	// 画像を保存できませんでした――OKボタン 選択子
	public static string Message_SaveErr_Ok = "OK";
	// 画像を保存できませんでした――OKボタン 通常時
	public static string Path_SaveErr_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// 画像を保存できませんでした――OKボタン 選択時
	public static string Path_SaveErr_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// 画像を保存できませんでした――OKボタンWidth
	public static float Path_SaveErr_SelBtn_w = 174.0f;
	// 画像を保存できませんでした――OKボタンHeight
	public static float Path_SaveErr_SelBtn_h = 70.0f;

	//############################################################
	// ゲームを終了しますか？
	public static string Message_Exit = "ゲームを終了しますか？";
	// ゲーム終了ダイアログ――「はい」ボタン 選択子
	public static string Message_Exit_Ok = "OK";
	// ゲーム終了ダイアログ――「キャンセル」ボタン 選択子
	public static string Message_Exit_Cancel = "キャンセル";

	// ゲーム終了ダイアログ背景
	public static string Path_Exit = "Texture/Common/ConfirmMenu/00dialog_bg01";
	// ゲーム終了ダイアログ背景Width
	public static float Path_Exit_w = 404.0f;
	// ゲーム終了ダイアログ背景Height
	public static float Path_Exit_h = 184.0f;

	// ゲーム終了ダイアログ――「はい」or「いいえ」ボタン 通常時
	public static string Message_SelBtn_Normal = "Texture/Common/ConfirmMenu/00dialog_short_n";
	// ゲーム終了ダイアログ――「はい」or「いいえ」ボタン 選択時
	public static string Message_SelBtn_Select = "Texture/Common/ConfirmMenu/00dialog_short_f";
	// ゲーム終了ダイアログ――「はい」or「いいえ」ボタンWidth
	public static float Message_SelBtn_Select_w = 174.0f;
	// ゲーム終了ダイアログ――「はい」or「いいえ」ボタンHeight
	public static float Message_SelBtn_Select_h = 70.0f;

}
