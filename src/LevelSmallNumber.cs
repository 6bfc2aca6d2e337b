/*
 * Draws a label sprite followed by a NumberString number, like LevelNumber but with the small
 * resource set. The screen ratios are re-read inside AdjustScreenRatio on every Disp. The number
 * sits directly against the label with no gap and is lowered by 2 scaled pixels. Both objects are
 * built lazily on the first Disp; after that only the value, offsets and depth are updated each
 * frame.
 */
using UnityEngine;

public class LevelSmallNumber : CommonBase {
	
	//==================================================
	//変数定義
	//==================================================
	NumberString numberString;
	Sprite sprLabel;

	Rect rectFrame = new Rect();

	int valNumberColumn = 2;//number表示の列数
	float valSpace = 5f;//それぞれの数値間の間隔
	
	float valNumberWidth;
	float valNumberHeight;
	float valLabelWidth;
	float valLabelHeight;
	
	float ratioWidth;
	float ratioHeight;

	long valNumber = 123456789;


	//==================================================
	//メソッド
	//==================================================
	

	
	//-------------------------------------------------
	//初期化
	//-------------------------------------------------
	public LevelSmallNumber(Rect frame)
	{
		rectFrame = frame;
	}
	
	//-------------------------------------------------
	public void AdjustScreenRatio() {
		
		// These are refreshed each Disp, but the sizes are only used when the objects are first
		// built, so only the first Disp's values shape the layout.
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
		
		
		valNumberWidth = ResList_Common.Path_LevelNumberSmall_Num_w * ratioWidth;
		valNumberHeight = ResList_Common.Path_LevelNumberSmall_Num_h * ratioHeight;
		valSpace = ResList_Common.Path_LevelNumberSmall_Num_Space * ratioWidth;
		valLabelWidth = ResList_Common.Path_LevelNumberSmall_Label_w * ratioWidth;
		valLabelHeight = ResList_Common.Path_LevelNumberSmall_Label_h * ratioHeight;

	}
	
	
	//-------------------------------------------------
	//描画
	//-------------------------------------------------
	public void Disp()
	{
		AdjustScreenRatio();
		
		//Number
		if(numberString == null) {

			// With a number width of 20 and a space of 4, the total width is (20 + 4) × 2 = 48.
			float totalWidth = (valNumberWidth + valSpace) * valNumberColumn;//スプライト全体の幅
			// There is no valSpace gap after the label, and y moves down by 2 × ratioHeight; for
			// example, ratioHeight 1.5 lowers it by 3.
			Rect rect = new Rect(rectFrame.x + valLabelWidth, rectFrame.y + 2f*ratioHeight, totalWidth, valNumberHeight);
			numberString = new NumberString(ResList_Common.Path_LevelNumberSmall_Num, valNumberColumn, 
											 valNumberWidth, valNumberHeight, rect, false);
			numberString.paddingForZero = false;
		}
		if(numberString != null) {
			numberString.offsetPosX = this.offsetPosX;
			numberString.offsetPosY = this.offsetPosY;
			// The value is pushed each frame, so changes to number appear on the next Disp.
			numberString.number = valNumber;
			numberString.depth = this.depth;
			numberString.Disp();
		}
		
		//Label
		if(sprLabel == null) {
			sprLabel = new Sprite(ResList_Common.Path_LevelNumberSmall_Label);
			// The label is placed at the frame's top-left corner; later changes to rect do not
			// move it, while the per-frame offsets do.
			sprLabel.rect = new Rect(rectFrame.x, rectFrame.y, valLabelWidth, valLabelHeight);
			sprLabel.scaleMode = ScaleMode.StretchToFill;
		}
		if(sprLabel != null) {
			sprLabel.offsetPosX = this.offsetPosX;
			sprLabel.offsetPosY = this.offsetPosY;
			sprLabel.depth = this.depth;
			sprLabel.Disp();
		}
	}
	
	public long number {
		set {
			valNumber = value;
		}
		get {
			return valNumber;
		}
	}	
	
	//----------------------------------------
	//プロパティ
	//----------------------------------------
	public Rect rect {
		get {
			return rectFrame;
		}
		set {
			rectFrame = value;
		}
	}
}
