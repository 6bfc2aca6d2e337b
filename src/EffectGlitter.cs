/*
 * Animates sprite effects that travel from an emit point to a target point and fade out. Each
 * EffectGlitterObj is a state machine over EFF_GLITTER_PROC_TYPE: every Disp call runs one case,
 * moves to the next state at most once, and then draws the sprite. Most steps wait until the
 * sprite reports that an alpha or position animation is done. On entering a fade-out step the
 * object calls delegateHiding with the new state and its score, and the TYPE2, TYPE3 and TYPE4
 * paths of the base class also add the score to Global.localScore. EffectLostTurnObj runs its own
 * steps over the same fields and does not spin. EffectGlitterManager keeps the objects, passes its
 * delegate to each one, calls Disp on them every frame, sets its flags and drops objects that
 * reach FINISH.
 */
using UnityEngine;
using System;
using System.Collections;

/**
 * キラキラエフェクト  
 */
public class EffectGlitterObj : CommonBase
{
	/// <summary>
	/// Receives the state just entered (one of the ACTION3 values) and the score this object
	/// carries.
	/// </summary>
	public delegate void CallBackFunc(EFF_GLITTER_PROC_TYPE type, long valAddScore);
	/// <summary>
	/// Called once per object, when it enters its ACTION3 state; the manager overwrites this field
	/// on every frame.
	/// </summary>
	public CallBackFunc delegateHiding;

	/// <summary>
	/// Current step of the state machine; the constructor's procType picks which of the TYPE1 to
	/// TYPE4 paths is used.
	/// </summary>
	protected EFF_GLITTER_PROC_TYPE enumProcType;
	protected Sprite sprBody;
	/// <summary>
	/// Degrees added to sprBody.rotAngle on each base Disp call, somewhere between 5 and 25.
	/// </summary>
	protected float valRotAdd;
	/// <summary>
	/// Score passed to delegateHiding and, in the base TYPE2 to TYPE4 paths, added to
	/// Global.localScore once.
	/// </summary>
	protected long valAddScore;
	/// <summary>
	/// Becomes the sprite rect's x and y when the move step starts.
	/// </summary>
	protected Vector2 vecPosTarget = new Vector2(0.0f, 0.0f);
	/// <summary>
	/// Angle in radians for the TYPE4 orbit, kept in [0, 2π) by the wrap in TYPE4_ACTION1.
	/// </summary>
	protected float valMoveRotCnt;
	protected float valMoveRotAdd = 0.1f;
	/// <summary>
	/// Orbit radius in TYPE4_ACTION1; it starts at 1 and grows by valMoveRotSpaceAdd on each call
	/// until it reaches 300.
	/// </summary>
	protected float valMoveRotSpace = 1.0f;
	protected float valMoveRotSpaceAdd = 1.0f;
	/// <summary>
	/// Base values for the three animeFineness fields of the TYPE1 path; a random extra is added to
	/// each, and they are public so callers can tune them.
	/// </summary>
	public float valType1InitFineness = 5.0f;
	public float valType1Action1Fineness = 20.0f;
	public float valType1Action2Fineness = 5.0f;

	// コンストラクタ
	public EffectGlitterObj(Vector2 posEmit, Vector2 posTarget, EFF_GLITTER_IMAGE_TYPE imageType, EFF_GLITTER_PROC_TYPE procType = EFF_GLITTER_PROC_TYPE.TYPE1_INIT, long addScore = 0, int index = 0) : base()
	{
		string spriteMainPath = null;
		vecPosTarget = posTarget;
		enumProcType = procType;
		valAddScore = addScore;

		// PATTERN1 and PATTERN2 load the same image, so in this class they differ only in their
		// enum value.
		switch (imageType) {
		case EFF_GLITTER_IMAGE_TYPE.PATTERN1:
			spriteMainPath = ResList_Common.Path_Effect_LightBall;
			break;
		case EFF_GLITTER_IMAGE_TYPE.PATTERN2:
			spriteMainPath = ResList_Common.Path_Effect_LightBall;
			break;
		case EFF_GLITTER_IMAGE_TYPE.PATTERN3:
			spriteMainPath = ResList_Common.Path_Effect_LostTurnMark;
			break;
		}

		// The sprite size scales with the screen ratios, so with both ratios at 1.5 a 128 by 128
		// sprite becomes 192 by 192.
		float scaleW = Global.GetWidthOfScreenRatio(true); 
		float scaleH = Global.GetHeightOfScreenRatio(true); 
		float width = 128 * scaleW;
		float height = 128 * scaleH;
		// PATTERN3 uses a non-square 104 by 48 base size, scaled the same way.
		if (imageType == EFF_GLITTER_IMAGE_TYPE.PATTERN3) {
			width = 104 * scaleW;
			height = 48 * scaleH;
		}

		sprBody = new Sprite(spriteMainPath);
		// Centres the rect on posEmit: with posEmit (200, 100) and a 128 by 128 size, the rect
		// starts at (136, 36).
		sprBody.rect = new Rect(
			posEmit.x - (width / 2.0f),
			posEmit.y - (height / 2.0f),
			width, height);
		// Random starting angle between 0 and 90 degrees, so sprites emitted together do not line
		// up.
		sprBody.rotAngle = UnityEngine.Random.value * 90.0f;

		valRotAdd = 5.0f + UnityEngine.Random.value * 20.0f;

		// Random starting orbit angle and per-call angle step of 0.05 to 0.15 radians, used only
		// by the TYPE4 path.
		valMoveRotCnt = UnityEngine.Random.value * Mathf.PI * 2f;
		valMoveRotAdd = 0.05f + UnityEngine.Random.value * 0.1f;
		// Even indices orbit in the negative direction and odd ones in the positive, so a batch
		// built with increasing index splits into two directions.
		if ((index % 2) == 0) {
			valMoveRotAdd *= -1.0f;
		}
	}

	/**
	 * 表示
	 */
	public virtual void Disp()
	{
		// Each case sets targets on the sprite and moves enumProcType forward; the cases that wait
		// break early and leave the state unchanged, so the same case runs again next frame.
		switch (enumProcType) {
		// Starts with alpha 0, a random offset of up to 30 in each direction and a scale of 0.5 to
		// 3.0, then moves on without waiting.
		case EFF_GLITTER_PROC_TYPE.TYPE1_INIT:
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = valType1InitFineness + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = valType1InitFineness + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = valType1InitFineness + (5.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 0.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			// Larger sprites get a higher depth: scale 1.37 gives MAIN + 13, because the cast
			// truncates 13.7.
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE1_ACTION1;
			break;

		// Waits for the alpha animation set in TYPE1_INIT, then clears the offset, makes the
		// sprite opaque and sends it to the target.
		case EFF_GLITTER_PROC_TYPE.TYPE1_ACTION1:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = 0.0f;
			sprBody.animeFineness = valType1Action1Fineness + (2.5f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = valType1Action1Fineness + (2.5f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = valType1Action1Fineness + (2.5f * UnityEngine.Random.value);
			sprBody.alphaColor = 1.0f;
			sprBody.scaleWidth = 0.5f + UnityEngine.Random.value * 1.0f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			// animeEarlyFinishForPos and the three resets run before the rect is moved, so the
			// position animation starts from the new settings.
			sprBody.animeEarlyFinishForPos = 10.0f;
			sprBody.ResetAnimeForScale();
			sprBody.ResetAnimeForAlpha();
			sprBody.ResetAnimeForPos();
			// Keeps the current size but puts the rect's corner, not its centre, at vecPosTarget.
			sprBody.rect = new Rect(vecPosTarget.x, vecPosTarget.y, sprBody.rect.width, sprBody.rect.height);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE1_ACTION2;
			break;

		// When the sprite reaches the target, it scatters again with alpha 0 and a new random
		// scale, and observers are told through delegateHiding.
		case EFF_GLITTER_PROC_TYPE.TYPE1_ACTION2:
			if(sprBody.IsAnimeForPos() == true) {
				break;
			}
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = valType1Action2Fineness + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = valType1Action2Fineness + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = valType1Action2Fineness + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 0.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE1_ACTION3;

			// The argument is the new TYPE1_ACTION3 state, because enumProcType was changed just
			// above.
			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		// Waits for the fade to end; FINISH is the state the manager removes objects on.
		case EFF_GLITTER_PROC_TYPE.TYPE1_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;

		// TYPE2 skips the random setup that TYPE1_INIT does; the sprite starts with whatever the
		// constructor set and goes straight to waiting on alpha.
		case EFF_GLITTER_PROC_TYPE.TYPE2_INIT:
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE2_ACTION1;
			break;

		// Same as TYPE1_ACTION1 except that the scale fineness and scale target are not set here,
		// so the scale stays as it was.
		case EFF_GLITTER_PROC_TYPE.TYPE2_ACTION1:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = 0.0f;
			sprBody.animeFineness = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 1.0f;
			sprBody.animeEarlyFinishForPos = 10.0f;
			sprBody.ResetAnimeForScale();
			sprBody.ResetAnimeForAlpha();
			sprBody.ResetAnimeForPos();
			sprBody.rect = new Rect(vecPosTarget.x, vecPosTarget.y, sprBody.rect.width, sprBody.rect.height);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE2_ACTION2;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE2_ACTION2:
			if(sprBody.IsAnimeForPos() == true) {
				break;
			}
			// Score is added once, on the single frame this step runs, before the fade-out begins.
			Global.localScore += valAddScore;
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 0.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE2_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE2_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;

		// Starts the sprite at 15 times its size; alpha is 0 when ResetAnimeForAlpha runs and 1
		// right after it, so keep these lines in this order.
		case EFF_GLITTER_PROC_TYPE.TYPE3_INIT:
			sprBody.animeFinenessForAlpha = 3.0f + (1.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 15.0f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprBody.ResetAnimeForAlpha();
			sprBody.alphaColor = 1.0f;
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE3_ACTION1;
			break;

		// After the alpha animation, scale targets drop to 2 and the sprite is sent to the target
		// with the same early-finish setting as the other paths.
		case EFF_GLITTER_PROC_TYPE.TYPE3_ACTION1:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = 0.0f;
			sprBody.animeFineness = 10.0f + (2.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 20.0f + (2.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 20.0f + (2.0f * UnityEngine.Random.value);
			sprBody.animeEarlyFinishForPos = 10.0f;
			sprBody.scaleWidth = 2.0f;
			sprBody.scaleHeight = 2.0f;
			sprBody.ResetAnimeForPos();
			sprBody.rect = new Rect(vecPosTarget.x, vecPosTarget.y, sprBody.rect.width, sprBody.rect.height);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE3_ACTION2;
			break;

		// Adds the score, then bursts to a scale of 4.5 to 7.0 while fading to 0.
		case EFF_GLITTER_PROC_TYPE.TYPE3_ACTION2:
			if(sprBody.IsAnimeForPos() == true) {
				break;
			}
			Global.localScore += valAddScore;
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 2.0f + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 2.0f + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 2.0f + (5.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 4.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE3_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE3_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;

		// Resets alpha the same way as TYPE3_INIT but at scale 1; TYPE4 then spirals outward
		// instead of moving to vecPosTarget.
		case EFF_GLITTER_PROC_TYPE.TYPE4_INIT:
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 1.0f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprBody.ResetAnimeForAlpha();
			sprBody.alphaColor = 1.0f;
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE4_ACTION1;
			break;

		// Runs on every call with no wait: the angle advances by valMoveRotAdd and the offset is a
		// point on a circle of radius valMoveRotSpace.
		case EFF_GLITTER_PROC_TYPE.TYPE4_ACTION1:
			valMoveRotCnt += valMoveRotAdd;
			// Only one wrap is needed, since the step is at most 0.15 radians in size.
			if (valMoveRotCnt >= Mathf.PI * 2f) {
				valMoveRotCnt -= Mathf.PI * 2f;
			}
			if (valMoveRotCnt < 0.0f) {
				valMoveRotCnt += Mathf.PI * 2f;
			}
			sprBody.offsetPosX = Mathf.Cos(valMoveRotCnt) * valMoveRotSpace;
			sprBody.offsetPosY = Mathf.Sin(valMoveRotCnt) * valMoveRotSpace;
			// Scale grows with the radius: radius 150 gives scale 1.5.
			sprBody.scaleWidth = 1.0f + (valMoveRotSpace / 100.0f);
			sprBody.scaleHeight = sprBody.scaleWidth;

			// The radius starts at 1 and grows by 1, so this step runs 299 times; the last offset
			// uses radius 299 and scale 3.99.
			valMoveRotSpace += valMoveRotSpaceAdd;
			if (valMoveRotSpace >= 300.0f) {
				enumProcType = EFF_GLITTER_PROC_TYPE.TYPE4_ACTION2;
			}
			break;

		// Runs as soon as the spiral ends, with no wait on the sprite, adds the score and bursts
		// to a scale of 8.5 to 11.0.
		case EFF_GLITTER_PROC_TYPE.TYPE4_ACTION2:
			Global.localScore += valAddScore;
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 8.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE4_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE4_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;
		}

		// Spin is applied on every call in every state, including FINISH.
		sprBody.rotAngle += valRotAdd;

		// Draws even on the frame the state becomes FINISH; the manager removes the object
		// afterwards.
		sprBody.Disp();
	}

	/**
	 * 移動開始かどうか
	 */
	public bool IsMoving()
	{
		// True only while a TYPE1 object is travelling to its target, not for the TYPE2 to TYPE4
		// move steps.
		if (enumProcType == EFF_GLITTER_PROC_TYPE.TYPE1_ACTION2) {
			return true;
		}

		return false;
	}

	/**
	 * 終了したかどうか
	 */
	public bool IsFinished()
	{
		// FINISH is the only state the manager removes objects on.
		if (enumProcType == EFF_GLITTER_PROC_TYPE.FINISH) {
			return true;
		}

		return false;
	}

	/**
	 * 終わっているかどうか
	 */
	public bool IsFinishing()
	{
		// True only while a TYPE1 object is fading out after reaching its target.
		if (enumProcType == EFF_GLITTER_PROC_TYPE.TYPE1_ACTION3) {
			return true;
		}

		return false;
	}
}

/**
 * ロストターンエフェクトサブ
 */
public class EffectLostTurnObj : EffectGlitterObj
{
	// コンストラクタ
	public EffectLostTurnObj(Vector2 posEmit, Vector2 posTarget, EFF_GLITTER_IMAGE_TYPE imageType, EFF_GLITTER_PROC_TYPE procType = EFF_GLITTER_PROC_TYPE.TYPE1_INIT, long addScore = 0, int index = 0) : base(posEmit, posTarget, imageType, procType, addScore, index)
	{
		// Undoes the random spin and orbit set by the base constructor, so this object keeps a
		// fixed angle; its Disp never adds valRotAdd.
		sprBody.rotAngle = 0.0f;
		valRotAdd = 0.0f;
		valMoveRotCnt = 0.0f;
		valMoveRotAdd = 0.0f;
	}

	/**
	 * 表示
	 */
	public override void Disp()
	{
		// Follows the base state order, but uses fixed fineness values, never changes
		// Global.localScore and leaves the TYPE1 scale as the base constructor set it.
		switch (enumProcType) {
		case EFF_GLITTER_PROC_TYPE.TYPE1_INIT:
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			// scaleWidth is not set in this class before this line, so the depth uses whatever
			// value the sprite holds.
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE1_ACTION1;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE1_ACTION1:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = 0.0f;
			sprBody.animeFineness = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 1.0f;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			sprBody.animeEarlyFinishForPos = 10.0f;
			sprBody.ResetAnimeForScale();
			sprBody.ResetAnimeForAlpha();
			sprBody.ResetAnimeForPos();
			sprBody.rect = new Rect(vecPosTarget.x, vecPosTarget.y, sprBody.rect.width, sprBody.rect.height);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE1_ACTION2;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE1_ACTION2:
			if(sprBody.IsAnimeForPos() == true) {
				break;
			}
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 0.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE1_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE1_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE2_INIT:
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE2_ACTION1;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE2_ACTION1:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = 0.0f;
			sprBody.animeFineness = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 20.0f + (5.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 1.0f;
			sprBody.animeEarlyFinishForPos = 10.0f;
			sprBody.ResetAnimeForScale();
			sprBody.ResetAnimeForAlpha();
			sprBody.ResetAnimeForPos();
			sprBody.rect = new Rect(vecPosTarget.x, vecPosTarget.y, sprBody.rect.width, sprBody.rect.height);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE2_ACTION2;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE2_ACTION2:
			if(sprBody.IsAnimeForPos() == true) {
				break;
			}
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 0.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE2_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE2_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;

		// Fades in at normal size with a fixed fineness of 3, using the same order as the base
		// class: alpha 0, reset, then alpha 1.
		case EFF_GLITTER_PROC_TYPE.TYPE3_INIT:
			sprBody.animeFinenessForAlpha = 3.0f;
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 1.0f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprBody.ResetAnimeForAlpha();
			sprBody.alphaColor = 1.0f;
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE3_ACTION1;
			break;

		// After the fade-in, offsetPosY is set to -60 after ResetAnimeForPos, so the move toward
		// that offset starts from the cleared offset.
		case EFF_GLITTER_PROC_TYPE.TYPE3_ACTION1:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = 0.0f;
			sprBody.scaleWidth = 1.0f;
			sprBody.scaleHeight = 1.0f;
			sprBody.animeFineness = 6.0f;
			sprBody.ResetAnimeForPos();
			sprBody.offsetPosY = -60.0f;
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE3_ACTION2;
			break;

		// Once the rise ends, the sprite fades out in place at the -60 offset and observers are
		// notified.
		case EFF_GLITTER_PROC_TYPE.TYPE3_ACTION2:
			if(sprBody.IsAnimeForPos() == true) {
				break;
			}
			sprBody.animeFinenessForAlpha = 6.0f;
			sprBody.offsetPosX = 0.0f;
			sprBody.offsetPosY = -60.0f;
			sprBody.alphaColor = 0.0f;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE3_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE3_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE4_INIT:
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 1.0f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprBody.ResetAnimeForAlpha();
			sprBody.alphaColor = 1.0f;
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE4_ACTION1;
			break;

		// Same spiral as the base class: 299 calls growing the radius from 1 to 299, but with
		// valMoveRotAdd zeroed by the constructor the angle stays 0, so the sprite moves along the
		// positive x offset only.
		case EFF_GLITTER_PROC_TYPE.TYPE4_ACTION1:
			valMoveRotCnt += valMoveRotAdd;
			if (valMoveRotCnt >= Mathf.PI * 2f) {
				valMoveRotCnt -= Mathf.PI * 2f;
			}
			if (valMoveRotCnt < 0.0f) {
				valMoveRotCnt += Mathf.PI * 2f;
			}
			sprBody.offsetPosX = Mathf.Cos(valMoveRotCnt) * valMoveRotSpace;
			sprBody.offsetPosY = Mathf.Sin(valMoveRotCnt) * valMoveRotSpace;
			sprBody.scaleWidth = 1.0f + (valMoveRotSpace / 100.0f);
			sprBody.scaleHeight = sprBody.scaleWidth;

			valMoveRotSpace += valMoveRotSpaceAdd;
			if (valMoveRotSpace >= 300.0f) {
				enumProcType = EFF_GLITTER_PROC_TYPE.TYPE4_ACTION2;
			}
			break;

		// Unlike the base class, this step adds no score; only delegateHiding receives
		// valAddScore.
		case EFF_GLITTER_PROC_TYPE.TYPE4_ACTION2:
			sprBody.offsetPosX = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.offsetPosY = 30.0f - (UnityEngine.Random.value * 60.0f);
			sprBody.animeFineness = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForAlpha = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.animeFinenessForScale = 5.0f + (10.0f * UnityEngine.Random.value);
			sprBody.alphaColor = 0.0f;
			sprBody.scaleWidth = 8.5f + UnityEngine.Random.value * 2.5f;
			sprBody.scaleHeight = sprBody.scaleWidth;
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN + (int)(sprBody.scaleWidth * 10.0f);
			enumProcType = EFF_GLITTER_PROC_TYPE.TYPE4_ACTION3;

			if (delegateHiding != null) {
				delegateHiding(enumProcType, valAddScore);
			}
			break;

		case EFF_GLITTER_PROC_TYPE.TYPE4_ACTION3:
			if(sprBody.IsAnimeForAlpha() == true) {
				break;
			}
			enumProcType = EFF_GLITTER_PROC_TYPE.FINISH;
			break;
		}

		// Draws without adding rotation.
		sprBody.Disp();
	}

	/**
	 * 移動開始かどうか
	 */
	public bool IsMoving()
	{
		// The base methods are not virtual, so calls made through an EffectGlitterObj reference,
		// as in the manager, run the base versions; both return the same result.
		if (enumProcType == EFF_GLITTER_PROC_TYPE.TYPE1_ACTION2) {
			return true;
		}

		return false;
	}

	/**
	 * 終了したかどうか
	 */
	public bool IsFinished()
	{
		if (enumProcType == EFF_GLITTER_PROC_TYPE.FINISH) {
			return true;
		}

		return false;
	}

	/**
	 * 終わっているかどうか
	 */
	public bool IsFinishing()
	{
		if (enumProcType == EFF_GLITTER_PROC_TYPE.TYPE1_ACTION3) {
			return true;
		}

		return false;
	}
}

/**
 * キラキラエフェクト管理クラス
 */
public class EffectGlitterManager : CommonBase
{
	/// <summary>
	/// Created on the first Add; while it is null, Disp does nothing and Count returns 0.
	/// </summary>
	ArrayList arrayList;
	public EffectGlitterObj.CallBackFunc delegateHiding;
	/// <summary>
	/// Disp only sets these flags to true; nothing in this class sets them back to false.
	/// </summary>
	public bool moving;	
	public bool finishing;	

	// コンストラクタ
	public EffectGlitterManager()
	{
	}

	/**
	 * 追加
	 */
	public void Add(EffectGlitterObj obj)
	{
		// Lazy creation lets the manager be constructed with no list allocated.
		if (arrayList == null) {
			arrayList = new ArrayList();
		}

		arrayList.Add(obj);
	}

	/// <summary>
	/// 描画
	/// </summary>
	public void Disp()
	{
		if (arrayList == null) {
			return;
		}

		// Finished objects are collected first and removed after the loop, because removing from
		// an ArrayList while a foreach walks it throws.
		ArrayList removeList = new ArrayList();

		foreach(EffectGlitterObj obj in arrayList) {
			// Replaces each object's callback with the manager's on every frame, so any delegate
			// set directly on an object is lost.
			obj.delegateHiding = delegateHiding;
			obj.Disp();
			// An object can set both flags on different frames and is still drawn on the frame it
			// finishes.
			if (obj.IsMoving()) {
				moving = true;
			}
			if (obj.IsFinishing()) {
				finishing = true;
			}
			if (obj.IsFinished()) {
				removeList.Add(obj);
			}
		}

		foreach(EffectGlitterObj obj in removeList) {
			arrayList.Remove(obj);
		}
	}

	/// <summary>
	/// 数
	/// </summary>
	public int Count
	{
		get {
			// Null means Add has not been called yet, so there are no objects.
			if (arrayList == null) {
				return 0;
			}
			
			return arrayList.Count;
		}
	}
}
