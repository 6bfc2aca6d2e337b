/*
 * Shows a mm:ss countdown, laid out left to right from the frame and scaled to the screen ratio.
 * It is made of a label sprite, a two-digit minutes number, a colon sprite and a two-digit seconds
 * number. SetTime splits a second count into the two numbers, and Disp draws them at this object's
 * depth.
 */
using UnityEngine;

public class TimeForRevival : CommonBase {
	private Rect rectFrame = new Rect();
	private bool showLabel = true;
	
	private NumberString numberMin;
	private NumberString numberSec;
	private Sprite spritePunctuation2;
	
	private Sprite sprLabel;
	
	public TimeForRevival(Rect frame) {
		rectFrame = frame;
				
		float ratioWidth = Global.GetWidthOfScreenRatio(true);
		float ratioHeight = Global.GetHeightOfScreenRatio(true);

		float numberWidth = ResList_Common.Path_TimeForRevival_Num_w * ratioWidth;
		float numberHeight = ResList_Common.Path_TimeForRevival_Num_h * ratioHeight;

		float punctuationWidth = ResList_Common.Path_TimeForRevival_Colon_w * ratioWidth;
		float punctuationHeight = ResList_Common.Path_TimeForRevival_Colon_h * ratioHeight;
		
		float labelWidth = ResList_Common.Path_TimeForRevival_w * ratioWidth;
		float labelHeight = ResList_Common.Path_TimeForRevival_h * ratioHeight;
		
		float preMarginWidth = ResList_Common.Path_BaseTime_Num_Space * ratioWidth;
		float posScoreX = rectFrame.x;
		
		float offsetX = 0;
		
		sprLabel = new Sprite(ResList_Common.Path_TimeForRevival);
		sprLabel.rect = new Rect(rectFrame.x, rectFrame.y - 5.0f * ratioHeight, labelWidth, labelHeight);
		sprLabel.scaleMode = ScaleMode.StretchToFill;

		posScoreX += labelWidth;
		// The numbers sit 2 unscaled units below the frame top, while the label is raised by 5
		// scaled units; rect reports the shifted frame.
		rectFrame.y += (2);

		float w = numberWidth * 2 + preMarginWidth * 2;
		Rect rectMin = new Rect(posScoreX, rectFrame.y, w, numberHeight);
		numberMin = new NumberString(ResList_Common.Path_TimeForRevival_Num, 2, numberWidth, numberHeight, rectMin, false);
		// The seconds number starts 5 scaled units before the end of the minutes box, and the
		// colon is pulled left by one digit width less 9 units so it lands between the two
		// numbers.
		posScoreX += (w - 5.0f * ratioWidth);
		offsetX = -(numberWidth - (9.0f * ratioWidth));

		spritePunctuation2 = new Sprite(ResList_Common.Path_TimeForRevival_Colon);
		if (spritePunctuation2 != null) {
			spritePunctuation2.rect = new Rect(posScoreX + offsetX, rectFrame.y, punctuationWidth, punctuationHeight);
		}

		float w2 = numberWidth * 2 + preMarginWidth * 2;
		Rect rectSec = new Rect(posScoreX, rectFrame.y, w2, numberHeight);
		numberSec = new NumberString(ResList_Common.Path_TimeForRevival_Num, 2, numberWidth, numberHeight, rectSec, false);
	}
	
	public void setShowLabel(bool show) {
		showLabel = show;
	}
	
	public void Disp() {
		if (showLabel) {
			sprLabel.Disp();
		}
		
		try {
			if (numberMin != null) {
				numberMin.depth = depth;
				numberMin.Disp();
			}
			if (numberSec != null) {
				numberSec.depth = depth;
				numberSec.Disp();
			}
			if (spritePunctuation2 != null) {
				spritePunctuation2.depth = depth;
				spritePunctuation2.Disp();
			}
		} catch (System.FormatException) {
			Debug.Log("FormatException numberMin:" + numberMin + " :" + numberSec);
		}
	}
	
	public void SetTime(long sec) {
		if (sec >= 0) {
			// 330 seconds shows as 5 and 30; a negative count sets both numbers to -1.
			minValue = sec / 60;
			secValue = sec % 60;
		} else {
			minValue = -1;
			secValue = -1;
		}
	}
	
	public long minValue {
		get {return (numberMin != null) ? numberMin.number : 0;}
		set {
			if (numberMin != null) {
				numberMin.number = value;
			}
		}
	}
	public long secValue {
		get {return (numberSec != null) ? numberSec.number : 0;}
		set {
			if (numberSec != null) {
				numberSec.number = value;
			}
		}
	}
	
	public Rect rect {
		get {return rectFrame;}
	}
}
