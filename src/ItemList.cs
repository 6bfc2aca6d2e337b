/*
 * Holds the widgets for one row of a purchase list: message text, price text, buy button and item
 * metadata. ItemList draws a stack of such rows as one unit. SetButtonList takes the rows and
 * grows a bounding box over their frames; Disp and ResetAnimeForPos then push this object's
 * offsets, lock state and first-push callback into every row widget.
 */
using UnityEngine;
using System.Collections;

public class ItemListInfo {
	public string message;
	public string price;
	public Sprite sprMessage;
	public Sprite sprPrice;
	public CustomButton btnBuy;
	public Rect rectFrame = new Rect(0, 0, 0, 0);
	public GL_ITEM_TYPE itemType = GL_ITEM_TYPE.MAX;
	public string idString = string.Empty;
	public bool consumableType;
}

public class ItemList : CommonBase {
	public ArrayList arrayList;
	
	private Rect rectFrame = new Rect(-1, -1, 0, 0);

	public ItemList() {
	}
		
	public void SetButtonList(ArrayList list) {
		arrayList = list;
		
		foreach (ItemListInfo info in arrayList) {
			if (rectFrame.width < info.rectFrame.width) {
				rectFrame.width = info.rectFrame.width;
			}
			
			// The first row sets the top-left corner; later rows only stretch the width and
			// height.
			if (rectFrame.x < 0 || rectFrame.y < 0) {
				rectFrame.x = info.rectFrame.x;
				rectFrame.y = info.rectFrame.y;
			}
			// Height runs from the box top to the lowest row bottom: rows at y 100 and 150, each
			// 40 high, give 190 minus 100, which is 90.
			float height = (info.rectFrame.y + info.rectFrame.height) - rectFrame.y;
			if (rectFrame.height < height) {
				rectFrame.height = height;
			}
		}
	}
	
	public void Disp() {
		if (arrayList == null) {
			return;
		}
		foreach (ItemListInfo info in arrayList) {
			info.sprMessage.offsetPosX = offsetPosX;
			info.sprMessage.offsetPosY = offsetPosY;
			info.sprMessage.Disp();
		
			info.sprPrice.offsetPosX = offsetPosX;
			info.sprPrice.offsetPosY = offsetPosY;
			info.sprPrice.Disp();
			
			info.btnBuy.offsetPosX = offsetPosX;
			info.btnBuy.offsetPosY = offsetPosY;
			info.btnBuy.selectLocked = selectLocked;
			info.btnBuy.delegateFirstPushedFunc = delegateFirstPushedFunc;
			info.btnBuy.Disp();
		}
	}
	
	/// <summary>
	/// Disp runs first so every child holds the current offsets before its animation position is
	/// reset.
	/// </summary>
	public void ResetAnimeForPos() {
		Disp();
		foreach (ItemListInfo info in arrayList) {
			info.sprMessage.ResetAnimeForPos();
			info.sprPrice.ResetAnimeForPos();
			info.btnBuy.ResetAnimeForPos();
		}
	}
	
	// property
	public float boundingBoxWidth {
		get {return rectFrame.width;}
	}
	public float boundingBoxHeight {
		get {return rectFrame.height;}
	}
	public Rect rect {
		get {return new Rect(rectFrame.x + offsetPosX, rectFrame.y + offsetPosY, rectFrame.width, rectFrame.height);}
	}
}
