/*
 * Draws a label sprite followed by a number drawn by NumberString, sized from design sizes scaled
 * by the screen ratio. Sizes are recomputed on every Disp. The label and NumberString are built
 * lazily on the first Disp from rectFrame and those sizes. Later frames only pass the current
 * number, offsets and depth through to them.
 */
using UnityEngine;

public class LevelNumber : CommonBase {
	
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
	public LevelNumber(Rect frame)
	{
		// The ratios are fetched only here; AdjustScreenRatio reuses them on every Disp.
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
		rectFrame = frame;
	}
	
	//-------------------------------------------------
	public void AdjustScreenRatio() {
		
		valNumberWidth = ResList_Common.Path_LevelNumber_Num_w * ratioWidth;
		valNumberHeight = ResList_Common.Path_LevelNumber_Num_h * ratioHeight;
		// The initial 5 in valSpace is replaced here before it is ever read, because Disp calls
		// this method first.
		valSpace = ResList_Common.Path_LevelNumber_Num_Space * ratioWidth;
		valLabelWidth = ResList_Common.Path_LevelNumber_Label_w * ratioWidth;
		valLabelHeight = ResList_Common.Path_LevelNumber_Label_h * ratioHeight;
		
	}
	
	
	//-------------------------------------------------
	//描画
	//-------------------------------------------------
	public void Disp()
	{
		AdjustScreenRatio();
		
		//Number
		if(numberString == null) {

			// With a number width of 30 and a space of 5, the total width is (30 + 5) × 2 = 70.
			float totalWidth = (valNumberWidth + valSpace) * valNumberColumn;//スプライト全体の幅
			// The number starts to the right of the label plus one gap.
			Rect rect = new Rect(rectFrame.x + valLabelWidth + valSpace, rectFrame.y - 0f*ratioHeight, totalWidth, valNumberHeight);
			numberString = new NumberString(ResList_Common.Path_LevelNumber_Num, valNumberColumn, 
											 valNumberWidth, valNumberHeight, rect, false);
			numberString.paddingForZero = false;
		}
		if(numberString != null) {
			numberString.offsetPosX = this.offsetPosX;
			numberString.offsetPosY = this.offsetPosY;
			// The value is pushed on every frame, so setting number changes the display without
			// rebuilding NumberString.
			numberString.number = valNumber;
			numberString.depth = this.depth;
			numberString.Disp();
		}
		
		//Label
		if(sprLabel == null) {
			sprLabel = new Sprite(ResList_Common.Path_LevelNumber_Label);
			// rectFrame is read only when these objects are created, so setting rect after the
			// first Disp does not move them; offsetPosX and offsetPosY, copied each frame, do.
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
