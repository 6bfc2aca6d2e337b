/*
 * Builds one purchase-list row inside a frame, with all sizes scaled to the screen ratio. It
 * computes rectangles for the item message, the price and the buy button, creates two
 * right-aligned white text sprites and the button, and appends the resulting ItemListInfo to the
 * given list.
 */
using UnityEngine;
using System.Collections;

public static class ItemListTools {
	public static ItemListInfo AddListButtonInfo(int index, ArrayList list, Rect frame, string strMessage, string strPrice,
		Rect rectButton, string strNormal, string strSelect, string strDisable, CommonBase.CallBackFunc pushedCallBackFunc, GL_ITEM_TYPE itemType = GL_ITEM_TYPE.MAX, bool consumableType = false, string idString = "", float animeFineness = 0)
	{
		// A null list is replaced by a new local one, so the row then reaches the caller only
		// through the return value.
		if (list == null) {
			list = new ArrayList();
		}
		float ratioWidth = Global.GetWidthOfScreenRatio(true);
		float ratioHeight = Global.GetHeightOfScreenRatio(true);
		float priceBoxWidth = 65.0f * ratioWidth; // 値段のフレームの横サイズ
		float buttonWidth = rectButton.width;
		float buttonHeight = rectButton.height;
		float widthMargin = 15.0f * ratioWidth;
		
		GUIStyle style;
		GUIStyleState styleState;
		
		// Both text rects start at the frame's left edge and are right-aligned, so their widths
		// set where the text ends. With frame width 400, ratio 1 and an 80-wide button, the
		// message ends at 225 and the price at 305, which leaves 80 (the 65 box plus a 15 margin)
		// for the price text.
		Rect messageRect = new Rect(frame.x, frame.y, frame.width - buttonWidth - (widthMargin * 2.0f) - priceBoxWidth, frame.height);
		Rect priceRect = new Rect(frame.x, frame.y, frame.width - buttonWidth - widthMargin, frame.height);
		// The button starts one margin after the price rect, at frame.x plus 320 in that example,
		// and rectButton.x and rectButton.y act as extra offsets.
		Rect buttonRect = new Rect(priceRect.x + priceRect.width + widthMargin + rectButton.x, priceRect.y + rectButton.y, buttonWidth, buttonHeight);
		
		ItemListInfo info = new ItemListInfo();
		info.itemType = itemType;
		info.consumableType = consumableType;
		info.idString = idString;
		info.rectFrame = frame;
		
		// Each sprite gets its own style object; when no message font is set, the size falls back
		// to 12.
		style = new GUIStyle();
		styleState = new GUIStyleState();
		styleState.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		style.normal = styleState;
		style.alignment = TextAnchor.MiddleRight;
		if (Global.fontForMessage != null) {
			style.font = Global.fontForMessage;
		} else {
			style.fontSize = 12;
		}
		info.sprMessage = new Sprite(null);
		info.sprMessage.animeFineness = animeFineness;
		info.sprMessage.rect = messageRect;
		info.sprMessage.text = strMessage;
		info.sprMessage.textStyle = style;
		info.sprMessage.scaleWidthForText = ratioWidth;
		info.sprMessage.scaleHeightForText = ratioHeight;
		info.sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MENU_BACK;
		
		style = new GUIStyle();
		styleState = new GUIStyleState();
		styleState.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		style.normal = styleState;
		style.alignment = TextAnchor.MiddleRight;
		if (Global.fontForMessage != null) {
			style.font = Global.fontForMessage;
		} else {
			style.fontSize = 12;
		}
		info.sprPrice = new Sprite(null);
		info.sprPrice.animeFineness = animeFineness;
		info.sprPrice.rect = priceRect;
		info.sprPrice.text = strPrice;
		info.sprPrice.textStyle = style;
		info.sprPrice.scaleWidthForText = ratioWidth;
		info.sprPrice.scaleHeightForText = ratioHeight;
		info.sprPrice.depth = (long)GL_DEPTH_LAYER_TYPE.MENU_BACK;
		
		info.btnBuy = new CustomButton(buttonRect);
		info.btnBuy.animeFineness = animeFineness;
		info.btnBuy.index = index;
		info.btnBuy.LoadRes(strNormal, strSelect, strSelect, strDisable);
		info.btnBuy.pushedCallBackFunc = pushedCallBackFunc;
		info.btnBuy.depth = (long)GL_DEPTH_LAYER_TYPE.MENU_BACK;
		
		list.Add(info);
		
		return info;
	}
}
