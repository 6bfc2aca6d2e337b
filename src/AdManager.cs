/*
 * Rotates through clickable ad images, each shown for its own time. AdManager owns the list and
 * current index; each AdObj keeps a back reference, draws its sprite, opens its URL when pressed,
 * and raises a finished flag from a Timer that the manager polls to advance. Setting hideEffect
 * requests a fade-out, which the current AdObj starts once and clears when the alpha animation
 * ends.
 */
using UnityEngine;
using System.Collections;


public class AdObj : CommonBase
{
	public AdManager adManager;
	private Sprite sprBody;
	private string strResName;
	private string strUrlAddr;
	private Rect rectFrame = new Rect(0,0,0,0);
	private float valDispTime = 1.0f;
	private Timer timDisp;
	private bool flgFinished = false;

	public AdObj(string resName,
				 Rect rect,
				 float dispTime,
				 string urlAddr
		) {
		strResName = resName;
		rectFrame = rect;
		valDispTime = dispTime;
		strUrlAddr = urlAddr;
	}

	public void Disp()
	{
		if (sprBody == null) {
			sprBody = new Sprite (strResName);
			sprBody.rect = rectFrame;
			sprBody.scaleMode = ScaleMode.StretchToFill;
		}
		if (sprBody != null) {
			sprBody.selectLocked = selectLocked;
			sprBody.Disp ();
			sprBody.UpdatePush (sprBody.rect);
			sprBody.pushedCallBackFunc = PushBanner;
			if (adManager.hideEffect) {
				if (adManager.IsHideEffectStart(true)) {
					sprBody.animeFinenessForAlpha = 20.0f;
					sprBody.alphaColor = 0.0f;
					sprBody.Disp ();
				}
				if (!sprBody.IsAnimeForAlpha()) {
					adManager.hideEffect = false;
				}
			}
		}
		// A new timer starts only after the previous one fired and IsFinish consumed its flag, so
		// each showing gets one full dispTime.
		if (!flgFinished && timDisp == null) {
			timDisp = new Timer (valDispTime, DispFinish, null);
		}
		if (timDisp != null) {
			timDisp.Update ();
		}
	}

	public bool IsFinish(bool reset = true)
	{
		// While a fade-out runs the ad never reports finished, so rotation waits for the fade.
		if (adManager.hideEffect) {
			return false;
		}
		bool flg = flgFinished;
		if (reset) {
			flgFinished = false;
		}
		return flg;
	}

	public void PushBanner(int index)
	{
		if (adManager.delegateSceneChangeFunc != null) {
			adManager.delegateSceneChangeFunc (0);
		}
		Application.OpenURL (strUrlAddr);
	}

	public void DispFinish(float param)
	{
		timDisp = null;
		flgFinished = true;
	}
}

public class AdManager : CommonBase
{
	private System.Collections.ArrayList arrayList;
	private int valCurrentIndex;
	private AdObj adCurrentObj;
	private Rect rectFrame = new Rect(0,0,0,0);
	private bool flgHideEffect = false;
	private bool flgHideEffectStart = false;
	public CallBackFunc delegateSceneChangeFunc;
	
	public AdManager(Rect rect)
	{
		rectFrame = rect;
	}

	public void Add(string resName,
					float dispTime,
					string urlAddr)
	{
		if (arrayList == null) {
			arrayList = new System.Collections.ArrayList();
		}

		AdObj adObj = new AdObj (resName, rectFrame, dispTime, urlAddr);
		adObj.adManager = this;

		arrayList.Add (adObj);

		// The first ad added becomes current so Disp has something to draw before currentIndex is
		// ever set.
		if (arrayList.Count == 1) {
			adCurrentObj = adObj;
		}
	}

	public void Disp()
	{
		// With ads hidden globally, drawing continues only while a fade-out is still in progress.
		if (Global.hideAds && !flgHideEffect) {
			return;
		}
		adCurrentObj.selectLocked = selectLocked;
		adCurrentObj.Disp ();

		if (adCurrentObj.IsFinish ()) {
			currentIndex = currentIndex + 1;
		}
	}

	public bool IsHideEffectStart(bool reset)
	{
		// Reports true once per hideEffect request, clearing the flag as it is read.
		bool flg = flgHideEffectStart;
		if (flg == true) {
			flgHideEffectStart = false;
		}
		return flg;
	}

	public int currentIndex {
		get {
			return valCurrentIndex;
		}
		set {
			valCurrentIndex = value;
			// Wraps the index, e.g. 5 with three ads gives 2; at least one Add must precede any
			// set.
			valCurrentIndex %= arrayList.Count;
			adCurrentObj = arrayList[valCurrentIndex] as AdObj;
		}
	}

	public bool hideEffect {
		get {
			return flgHideEffect;
		}

		set {
			flgHideEffect = value;
			//値が入ってたらフェードアウトを開始。
			if( flgHideEffect == true ){
				flgHideEffectStart = true;
			}
		}
	}

	public Rect rect {
		get {
			return rectFrame;
		}
	}
}
