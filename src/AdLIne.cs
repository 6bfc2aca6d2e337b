/*
 * Builds and draws a bottom-of-screen ad strip. On the first Disp it sizes a rect from the screen
 * ratios, fills an AdManager with every entry AdsInfo returns from 1 upward, and resumes rotation
 * at the index kept in Global; SaveCurrentIndex writes it back. hideEffect, rect and
 * SaveCurrentIndex reach into the manager, so Disp must run first.
 */
using UnityEngine;
using System.Collections;

public class AdLIne
{
	private AdManager adManager;
	private float valSizeWidth;
	private float valSizeHeight;
	private float valPosOfsY;
	private float valWidth;
	private float valHeight;
	public CommonBase.CallBackFunc delegateSceneChangeFunc;
	public bool selectLocked = false;

	//DPとかは無いので、論理サイズにしかしてない。
	public AdLIne()
	{
		float ratio_width = Global.GetWidthOfScreenRatio();
		float ratio_height = Global.GetHeightOfScreenRatio();
		valSizeWidth = 640.0f * ratio_width;
		valSizeHeight = 100.0f * ratio_height;
		valWidth = valSizeWidth;
		valHeight = valSizeHeight;
		// Places the strip's top its own height plus 82 scaled units above the screen bottom; at
		// ratio 1 it spans y = Screen.height-182 to Screen.height-82.
		valPosOfsY = -(valHeight + 82.0f * ratio_height);
	}

	public void Disp()
	{
		//***************************/	
		// Object表示.
		//***************************/
		if (adManager == null) {
			adManager = new AdManager (new Rect ((Screen.width-valWidth) / 2, Screen.height+valPosOfsY, valWidth, valHeight));
			{
				System.Collections.Hashtable hashtable = null;
				int count = 1;
				// Reading stops at the first index that returns null; waitSec must parse as an
				// integer or int.Parse throws.
				do {
					hashtable = AdsInfo.GetAdsInfo( count++);
					if (hashtable != null) {
						string resName = hashtable ["resName"] as string;
						string waitSec = hashtable ["waitSec"] as string;
						string url = hashtable ["url"] as string;
						adManager.Add (resName, int.Parse (waitSec), url);
					}
				} while (hashtable != null);
			}
			adManager.currentIndex = Global.currentIndexForAds;
			adManager.delegateSceneChangeFunc = delegateSceneChangeFunc;
		}
		if (adManager != null)
		{
			adManager.selectLocked = selectLocked;
			adManager.Disp();
		}
	}

	public void SaveCurrentIndex()
	{
		Global.currentIndexForAds = adManager.currentIndex;
	}

	public bool hideEffect {
		get {
			return adManager.hideEffect;
		}

		set {
			adManager.hideEffect = value;
		}
	}

	public Rect rect {
		get {
			return adManager.rect;
		}
	}

}
