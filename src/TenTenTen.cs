/*
 * Lays out a horizontal row of pager buttons and highlights one of them. The constructor spaces
 * max CustomButtons evenly across rect and then selects index 0. The selectIndex setter clamps the
 * index and calls SetSelected. Disp draws each button with this object's selectLocked copied onto
 * it, and presses are reported through the first-push callback passed in.
 */
using UnityEngine;
using System.Collections;

public class TenTenTen : CommonBase {
	public Rect rect = new Rect(0,0,0,0);
	
	ArrayList arrayList;
	
	int valCurrentIndex;
	
	CallBackFunc delegatePushedCallBackFunc;
	
	float valTouchOfs;
	

	public float ratioWidth;
	public float ratioHeight;
	
	//----------------------------------------
	//初期化
	//----------------------------------------
	public TenTenTen(Rect _rect, int max, CallBackFunc delegatePushedFunc = null, float touchOfs = 20f) {
		
		Debug.Log("TenTenTen - max:" + max);
		
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
		
		delegatePushedCallBackFunc = delegatePushedFunc;
		
		rect = _rect;
		valTouchOfs = touchOfs;
		
		//表示設定
		Rect rectLayout = new Rect(0, 0, 0, 0);
		float width = ResList_Common.Path_Pager_SelBtn_Select_w * ratioWidth;
		float height = ResList_Common.Path_Pager_SelBtn_Select_h * ratioHeight;
		
		// Divides the width into max + 1 parts: with rect.width 300 and max 2, offsetX is 100, so
		// the buttons centre at rect.x + 100 and rect.x + 200.
		float offsetX = rect.width/(max + 1); 
		float offsetY = rect.y + rect.height/2;
		
		// The loop starts at 1, so no button centre lands on the rect's left or right edge; half a
		// button width is subtracted to centre each one.
		for (int i = 1; i <= max; i++) {
			rectLayout.x = rect.x + offsetX*i - width/2;
			rectLayout.y = offsetY - height/2;
			rectLayout.width = width;
			rectLayout.height = height;
			Add(rectLayout);
		}
		// Requires max ≥ 1: with no buttons, arrayList stays null and this setter reads
		// arrayList.Count.
		selectIndex = 0;
	}
	

	
	//----------------------------------------
	//ボタン追加
	//----------------------------------------
	public void Add(Rect _rect) {
		
		if (arrayList == null) {
			arrayList = new ArrayList();
		}
		
		string resNormalPath = ResList_Common.Path_Pager_SelBtn_Normal;
		string resSelectPath = ResList_Common.Path_Pager_SelBtn_Select;
		
		CustomButton object1 = new CustomButton(_rect);
		// The index equals the button's position in arrayList, which SetSelected and selectIndex
		// rely on.
		object1.index = arrayList.Count;
		
		// The select image is passed as the second and third arguments and the normal image as the
		// fourth.
		object1.LoadRes(resNormalPath, resSelectPath, resSelectPath, resNormalPath);
		// The per-button push handler does nothing; presses reach the caller through
		// delegateFirstPushedFunc.
		object1.pushedCallBackFunc = dummyPush;
		
		object1.delegateFirstPushedFunc = delegatePushedCallBackFunc;
		// The touch margin is scaled by the same height ratio as the images.
		object1.touchOfsH = valTouchOfs * ratioHeight;//画像の高さに合わせて調整
		arrayList.Add(object1);
	}
	

	
	//----------------------------------------
	//押したときの処理
	//----------------------------------------
	public void dummyPush(int index) {}
	
	
	//----------------------------------------
	//指定した要素のSelectedをONにしてその他をOFFにする
	//----------------------------------------
	public void SetSelected(int index) {
		// Clearing every button first leaves exactly one selected; an index outside the list
		// throws from the ArrayList indexer.
		foreach(CustomButton button in arrayList) {
			button.selected = false;
		}
		CustomButton object1 = (CustomButton)arrayList[index];
		object1.selected = true;
	}
	

	
	
	//----------------------------------------
	//描画
	//----------------------------------------
	public void Disp() {
		//表示
		foreach(CustomButton button in arrayList) {
			// The lock is copied to each button on every frame, so a change to selectLocked
			// applies on the next Disp.
			button.selectLocked = this.selectLocked;
			button.Disp();
		}
		

	}
	

	//----------------------------------------
	//プロパティ
	//----------------------------------------
	public int selectIndex {
		get { 
			return valCurrentIndex;
		}
		set {
			valCurrentIndex = value;
			
			// Values at or past the last index become the last index; for example, with Count 3, a
			// value of 5 becomes 2.
			if (valCurrentIndex >= arrayList.Count - 1) {
				valCurrentIndex = (arrayList.Count-1);
			}
			
			SetSelected(valCurrentIndex);
		}
	}
	
	public int Count { 
		get { 
			return arrayList.Count;
		}
	}
} //[Class]
