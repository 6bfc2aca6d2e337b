/*
 * Draws a background and a row of valColumn life icons: full for each usable life, empty for each
 * remaining slot under the current cap, and unavailable beyond that. Update rebuilds the icon
 * sprites from LifeManager each time and must run before Disp, which only draws what Update built.
 */
using UnityEngine;
using System.Collections;

public class LifeMark : CommonBase {
	private Rect rectFrame = new Rect();
	private NumberString numberString;
	
	private Sprite sprLabel;
	private Sprite sprBack;
	private float valLabelWidth = 0;
	private float valLabelHeight = 0;
	
	private float ratioWidth = 0;
	private float ratioHeight = 0;

	private int valColumn = 10;
	
	private ArrayList lifeList;
	
	public LifeMark(Rect frame) {
		AdjustScreenRatio();
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
		
		rectFrame = frame;
		
		sprBack = new Sprite(ResList_Common.Path_LifeMark_Back);
		sprBack.rect = new Rect(0, 0, ResList_Common.Path_LifeMark_Back_w * ratioWidth, ResList_Common.Path_LifeMark_Back_h * ratioHeight);
		sprBack.scaleMode =  ScaleMode.StretchToFill;
	}
	
	public void AdjustScreenRatio() {
		valLabelWidth = ResList_Common.Path_LifeMark_Label_w * ratioWidth;
		valLabelHeight = ResList_Common.Path_LifeMark_Label_h * ratioHeight;
	}
	
	public void Update() {
		AdjustScreenRatio();
		
		lifeList = new ArrayList();
		for (int i = 0; i < valColumn; i++) {
			string res;
			// With 2 lives and a cap of 5, icons 0 and 1 are full, 2 to 4 are empty and 5 to 9 are
			// unavailable.
			if (i < LifeManager.GetFullLifeCount()) {
				res = ResList_Common.Path_LifeMark_Full;
			} else if (i < LifeManager.GetCurrentMaxLifeCount()) {
				res = ResList_Common.Path_LifeMark_Empty;
			} else {
				res = ResList_Common.Path_LifeMark_UnAvailable;
			}
			sprLabel = new Sprite(res);
			// Icons sit side by side from the frame origin, one label width apart, and take this
			// object's offsets and depth.
			sprLabel.rect = new Rect(rectFrame.x + (valLabelWidth * i), rectFrame.y, valLabelWidth, valLabelHeight);
			sprLabel.scaleMode = ScaleMode.StretchToFill;
			
			sprLabel.offsetPosX = offsetPosX;
			sprLabel.offsetPosY = offsetPosY;
			sprLabel.depth = depth;
			
			lifeList.Add(sprLabel);
		}
	}
	
	public void Disp() {
		AdjustScreenRatio();
		
		if (sprBack != null) {
			sprBack.Disp();
		}

		foreach (Sprite sprite in lifeList) {
			sprite.Disp();
		}
	}
	
	// property
	public Rect rect {
		get {return rectFrame;}
		set {rectFrame = value;}
	}
}
