/*
 * Pans and zooms a camera from pointer and touch input on each frame. Update picks single or
 * two-touch mode from mouse-button state and Global flags, and ignores touches in the footer band
 * at the bottom of the screen. Single-touch moves act only near the screen edges, where an edge
 * push builds up an offset that keeps panning the view. For two touches, the midpoint displacement
 * pans X and Y, and the change in finger spacing zooms (orthographic size in ortho mode, Z
 * position otherwise). Pan limits widen as the view zooms in, and the targets are eased into the
 * camera by a fixed fraction of the remaining distance per frame.
 */
using UnityEngine;

public class CameraPinch : MonoBehaviour {
	public Camera camControl;
	public float ratioWidth;
	public float ratioHeight;

	public bool orthoMode = true;
	public float footerBaseHeightSize = 80f;
	public float adBaseHeightSize = 100f;
	public float adBaseHeightOfs = 4f;
	public float moveSpaceSize = 100f;
	public float moveSpaceAddMax = 20f;

	private bool flgFirstTouch = false;
	private float valSetScaleForOrtho2D = 0;
	private float valOrgScaleForOrtho2D = 0;
	private float valWorkScale = 0;
	private float valSetScale = 0;
	private float valSetDstForTouch = 0;
	private bool flgSingleTouch = false;
	private bool flgSingleTouchBack = false;
	private bool flgInSideOfMoveArea = false;
	private CAM_PINCH_MOVE_X_AREA_TYPE enumMoveXAreaType;
	private CAM_PINCH_MOVE_Y_AREA_TYPE enumMoveYAreaType;
	
	private Vector3 vecFirstTouchBack = new Vector3(0, 0, 0);
	private Vector3 vecFirstTouchPos = new Vector3(0, 0, 0);
	private Vector3 vecFirstTouchAdd = new Vector3(0, 0, 0);
	private Vector3 vecFirstTouchAddTotal = new Vector3(0, 0, 0);
	/// <summary>
	/// Only the z value is used: in perspective mode it is the farthest-back position the camera
	/// may take.
	/// </summary>
	private Vector3 vecMaxPosForCamera = new Vector3(0, 0, -5);
	private Vector3 vecSetPosForCamera = new Vector3(0, 0,  0);
	private Vector3 vecOrgPosForCamera = new Vector3(0, 0,  0);
	/// <summary>
	/// Lower bound for the orthographic size. The upper bound is the size the camera had at Start.
	/// </summary>
	private float valMinScaleForOrtho2D = 2f;
	private Vector3 vecAccuracyForMove = new Vector3(0.05f, 0.05f, 0.05f);
	private Vector3 vecAccuracyForScale = new Vector3(0.45f, 0.6f, 0.5f);
	private Vector3 vecAccuracyForScaleMove = new Vector3(0.4f, 0.4f, 0.4f);
	private float valAccuracyForOrtho2D = 0.02f;
	private float valAccuracyOfsForOrtho2D = 1.2f;
	private Vector3 vecWorkPos = new Vector3(0, 0, 0);
	private Vector3 vecSetPos = new Vector3(0, 0, 0);
	/// <summary>
	/// Easing divisors: each frame the camera covers 1/4 of the remaining distance to its target.
	/// </summary>
	private Vector3 vecAnimeSpeed = new Vector3(4f, 4f, 4f);
	private float valAnimeSpeed = 4f;
	private bool flgInit = true;

	/**
	* Start
	*/
	void Start()
	{
		// 位置記憶
		vecOrgPosForCamera = camControl.transform.position;
		// Update sets flgInit, so the first Update runs one pass with both points at the origin.
		// That pass records the camera's current state as the gesture start and seeds the targets
		// before any touch arrives.
		vecWorkPos = vecOrgPosForCamera;

		// scale
		if (orthoMode)
		{
			valOrgScaleForOrtho2D = camControl.orthographicSize;
			valWorkScale = valOrgScaleForOrtho2D;
		}

		// ratio
		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);

		flgInit = true;

		Debug.Log("start#");
	}

	/**
	* 移動領域
	*/
	private CAM_PINCH_MOVE_X_AREA_TYPE IsMoveSpaceX(float startY, Vector3 pos)
	{
		float valLeftLimit = moveSpaceSize * ratioWidth;
		float valRightLimit = Screen.width - valLeftLimit;

		if (Input.GetMouseButton(2))
		{
			return CAM_PINCH_MOVE_X_AREA_TYPE.NONE;
		}

		if (pos.x <= valLeftLimit)
		{
			return CAM_PINCH_MOVE_X_AREA_TYPE.LEFT;
		}
		else if (pos.x >= valRightLimit)
		{
			return CAM_PINCH_MOVE_X_AREA_TYPE.RIGHT;
		}

		return CAM_PINCH_MOVE_X_AREA_TYPE.NONE;
	}
	private CAM_PINCH_MOVE_Y_AREA_TYPE IsMoveSpaceY(float startY, Vector3 pos)
	{
		// The bottom band sits just above the footer. With moveSpaceSize 100, a ratio of 1 and
		// startY 80, it covers y up to 180, and the top band covers the top 100 pixels.
		float valBottomLimit = (moveSpaceSize * ratioHeight) + startY;
		float valTopLimit = Screen.height - (moveSpaceSize * ratioHeight);

		if (Input.GetMouseButton(2))
		{
			return CAM_PINCH_MOVE_Y_AREA_TYPE.NONE;
		}

		if (pos.y <= valBottomLimit)
		{
			return CAM_PINCH_MOVE_Y_AREA_TYPE.BOTTOM;
		}
		else if (pos.y >= valTopLimit)
		{
			return CAM_PINCH_MOVE_Y_AREA_TYPE.TOP;
		}

		return CAM_PINCH_MOVE_Y_AREA_TYPE.NONE;
	}
	/// <summary>
	/// Returns true while the point is still in the recorded edge band and has moved less than 10
	/// pixels outward since vecFirstTouchBack. For the right edge, moving 4 pixels right keeps it
	/// true and moving 12 makes it false. Either axis alone can make the result true.
	/// </summary>
	private bool IsInSideOfMoveArea(float startY, Vector3 pos)
	{
		float valLeftLimit = moveSpaceSize * ratioWidth;
		float valBottomLimit = (moveSpaceSize * ratioHeight) + startY;
		float valRightLimit = Screen.width - valLeftLimit;
		float valTopLimit = Screen.height - (moveSpaceSize * ratioHeight);
		float valOver = 10f;
		bool flg = false;
		Vector3 v = vecFirstTouchBack - pos;

		// 右
		switch (enumMoveXAreaType)
		{
			case CAM_PINCH_MOVE_X_AREA_TYPE.RIGHT:
				if (pos.x >= valRightLimit)
				{
					if (v.x >= 0 || v.x > -valOver)
					{
						flg = true;
					}
				}
				break;
			case CAM_PINCH_MOVE_X_AREA_TYPE.LEFT:
				if (pos.x <= valLeftLimit)
				{
					if (v.x <= 0 || v.x < +valOver)
					{
						flg = true;
					}
				}
				break;
			default:
				break;
		}

		switch (enumMoveYAreaType)
		{
			case CAM_PINCH_MOVE_Y_AREA_TYPE.TOP:
				if (pos.y >= valTopLimit)
				{
					if (v.y >= 0 || v.y > -valOver)
					{
						flg = true;
					}
				}
				break;
			case CAM_PINCH_MOVE_Y_AREA_TYPE.BOTTOM:
				if (pos.y <= valBottomLimit)
				{
					if (v.y <= 0 || v.y < +valOver)
					{
						flg = true;
					}
				}
				break;
			default:
				break;
		}

		return flg;
	}

	/**
	* Update
	*/
	void Update()
	{
		bool flgInitBack = flgInit;
		flgInit = false;
		int valTouch1 = -1;
		int valTouch2 = -1;
		// Two-pointer mode needs buttons 0 and 1 held, button 2 released, and
		// Global.singleTouchForCameraPinch set.
		if (Input.GetMouseButton(0) && Input.GetMouseButton(1) && !Input.GetMouseButton(2) && Global.singleTouchForCameraPinch)
		{
			// 複数タッチ
			valTouch1 = 0;
			valTouch2 = 1;

			flgSingleTouch = false;
		}
		else if (flgInitBack || Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2) &&
			(Global.singleTouchForCameraPinch || Global.singleTouchMoveForCameraPinch))
		{
			// 単一タッチ
			valTouch1 = 0;
			valTouch2 = 0;

			flgSingleTouch = true;
		}

		// Switching between single and two-touch, or releasing, restarts the gesture so the next
		// pass re-records the start state. This also clears Global.singleTouchMoveForCameraPinch.
		// A release additionally forgets the edge-band state.
		if (flgSingleTouch != flgSingleTouchBack || !Input.GetMouseButton(0))
		{
			flgFirstTouch = false;

			Global.movingForCameraPinch = false;
			Global.singleTouchMoveForCameraPinch = false;

			// Clear
			vecFirstTouchAdd = new Vector3(0, 0, 0);
			vecFirstTouchAddTotal = new Vector3(0, 0, 0);

			if (!Input.GetMouseButton(0))
			{
				flgInSideOfMoveArea = false;
				enumMoveXAreaType = CAM_PINCH_MOVE_X_AREA_TYPE.NONE;
				enumMoveYAreaType = CAM_PINCH_MOVE_Y_AREA_TYPE.NONE;
			}
		}

		// 計算
		if (valTouch1 >= 0 && valTouch2 >= 0)
		{
			// タッチ
			if (Input.multiTouchEnabled || flgInitBack)
			{
				// On the init pass both points are the origin, so the touch array is not read.
				Vector3 pos1 = flgInitBack ? new Vector2(0, 0) : Input.touches[valTouch1].position;
				Vector3 pos2 = flgInitBack ? new Vector2(0, 0) : Input.touches[valTouch2].position;

				// 中心点
				Vector3 pos = (pos1 + pos2);
				// The midpoint of two touches. In single-touch mode both points are the same
				// touch, so the midpoint is that touch.
				pos.x /= 2f;
				pos.y /= 2f;
				pos.z /= 2f;

				// 駒操作ここまで
				if (!Global.setPieceForCameraPinch)
				{
					Global.movingForCameraPinch = true;
				}
				else
				{
					Global.movingForCameraPinch = false;
				}

				// ピースの位置取得できない場合、抜ける
				// 下Footer
				float valBaseHalfHeight = Global.hideAds ? footerBaseHeightSize : footerBaseHeightSize + adBaseHeightSize + adBaseHeightOfs;
				float valBottomStart = valBaseHalfHeight * ratioHeight;
				if (!flgInitBack)
				{
					// An early return here also skips easing and the flgSingleTouchBack update at
					// the end of Update.
					if (pos1.y <= valBottomStart || pos2.y <= valBottomStart)
					{
						return;
					}
				}

				// 移動
				if (valTouch1 == valTouch2 && Global.singleTouchMoveForCameraPinch)
				{
					CAM_PINCH_MOVE_X_AREA_TYPE xType = IsMoveSpaceX(valBottomStart, pos1);
					CAM_PINCH_MOVE_Y_AREA_TYPE yType = IsMoveSpaceY(valBottomStart, pos1);

					if (xType == CAM_PINCH_MOVE_X_AREA_TYPE.NONE
						&& yType == CAM_PINCH_MOVE_Y_AREA_TYPE.NONE
						&& !flgInSideOfMoveArea
						)
					{
						// Here flgSingleTouch is true, so this stores false. On the next pass the
						// mismatch at the mode check restarts the gesture.
						flgSingleTouchBack = (flgSingleTouch) ? false : true;
						Global.firstSetPieceForCameraPinch = false;
						return;
					}
					// On the first edge touch after a piece is set, records which band was entered
					// and where.
					if (Global.firstSetPieceForCameraPinch)
					{
						enumMoveXAreaType = xType;
						enumMoveYAreaType = yType;
						vecFirstTouchBack = pos1;
						flgInSideOfMoveArea = true;
						Global.firstSetPieceForCameraPinch = false;
					}
					if (flgInSideOfMoveArea)
					{
						// While the finger lingers in the entered band, the pass returns without
						// moving the camera. A larger outward move, or leaving the band, ends this
						// hold.
						if (IsInSideOfMoveArea(valBottomStart, pos1))
						{
							vecFirstTouchBack = pos1;
							return;
						}
						flgInSideOfMoveArea = false;
					}
				}

				// 距離
				float valDst = Vector3.Distance(pos1, pos2);

				// Start
				if (!flgFirstTouch)
				{
					// The first pass of a gesture snapshots the touch midpoint, the camera
					// position, the finger spacing and the orthographic size. Later passes measure
					// against these.
					vecFirstTouchPos = pos;
					vecSetPosForCamera = camControl.transform.position;

					valSetDstForTouch = valDst;

					if (orthoMode)
					{
						valSetScaleForOrtho2D = camControl.orthographicSize;
					}
				}

				// 進入
				if (Global.singleTouchMoveForCameraPinch && flgFirstTouch)
				{
					// 左
					float valLeftLimit = moveSpaceSize * ratioWidth;
					float valBottomLimit = (moveSpaceSize * ratioHeight) + valBottomStart;

					// 右上
					float valRightLimit = Screen.width - valLeftLimit;
					float valTopLimit = Screen.height - (moveSpaceSize * ratioHeight);

					// defZero
					float valDefZeroDiffX = moveSpaceAddMax / valLeftLimit;
					float valDefZeroDiffY = moveSpaceAddMax / (moveSpaceSize * ratioHeight);

					// 左下
					if (pos1.x <= valLeftLimit)
					{
						vecFirstTouchAdd.x = (valLeftLimit - pos1.x) * valDefZeroDiffX;
						if (vecFirstTouchAdd.x > moveSpaceAddMax)
						{
							vecFirstTouchAdd.x = moveSpaceAddMax;
						}
					}
					else if (pos1.x >= valRightLimit)
					{
						vecFirstTouchAdd.x = (valRightLimit - pos1.x) * valDefZeroDiffX;
						if (vecFirstTouchAdd.x < -moveSpaceAddMax)
						{
							vecFirstTouchAdd.x = -moveSpaceAddMax;
						}
					}

					if (pos1.y <= valBottomLimit)
					{
						vecFirstTouchAdd.y = (valBottomLimit - pos1.y) * valDefZeroDiffY;
						if (vecFirstTouchAdd.y > moveSpaceAddMax)
						{
							vecFirstTouchAdd.y = moveSpaceAddMax;
						}
					}
					else if (pos1.y >= valTopLimit)
					{
						vecFirstTouchAdd.y = (valTopLimit - pos1.y) * valDefZeroDiffY;
						if (vecFirstTouchAdd.y < -moveSpaceAddMax)
						{
							vecFirstTouchAdd.y = -moveSpaceAddMax;
						}
					}
				}

				// 加算
				vecFirstTouchAddTotal += vecFirstTouchAdd;
				vecFirstTouchAddTotal = VecClamp(vecFirstTouchAddTotal, 5000f);

				flgFirstTouch = true;

				// 中心点
				Vector3 posDiff = pos + vecFirstTouchAddTotal;

				// 差
				Vector3 posDiffForScroll = vecFirstTouchPos - posDiff;
				float diffZ = 0;

				// Perspective
				if (!orthoMode)
				{
					posDiffForScroll.z = (valDst - valSetDstForTouch) * vecAccuracyForMove.z;
				}
				// Ortho
				else
				{
					// Ortho zoom works in reverse: spreading from 200 to 300 pixels gives (200 −
					// 300) × 0.02 = −2, so a start size of 5 becomes 3.
					diffZ = (valSetDstForTouch - valDst) * valAccuracyForOrtho2D;
				}

				// 拡大あり
				valSetScale = valSetScaleForOrtho2D + diffZ;
				if (valSetScale > valOrgScaleForOrtho2D)
				{
					valSetScale = valOrgScaleForOrtho2D;
				}
				else if (valSetScale < valMinScaleForOrtho2D)
				{
					valSetScale = valMinScaleForOrtho2D;
				}

				// 拡大率
				float valSubScale = valOrgScaleForOrtho2D - valSetScale;

				// Z stays between the original z and vecMaxPosForCamera.z.
				vecSetPos.z = vecSetPosForCamera.z + posDiffForScroll.z;
				// 寄りすぎ
				if (vecSetPos.z < vecOrgPosForCamera.z)
				{
					vecSetPos.z = vecOrgPosForCamera.z;
				}
				// 引きすぎ
				else if (vecSetPos.z > vecMaxPosForCamera.z)
				{
					vecSetPos.z = vecMaxPosForCamera.z;
				}

				// 寄り度合い
				Vector3 posCloseTrim = new Vector3(0, 0, 0);
				posCloseTrim.z = vecOrgPosForCamera.z - vecSetPos.z;
				// Example: original size 5 and current size 3 give 2 × 1.2 = 2.4.
				float valCloseTrim = orthoMode ? valSubScale * valAccuracyOfsForOrtho2D : Mathf.Abs(posCloseTrim.z);

				// カメラの動き (X,Y)
				// 基準サイズ
				posDiffForScroll.x *= vecAccuracyForMove.x;
				posDiffForScroll.y *= vecAccuracyForMove.y;

				if (valCloseTrim > 0)
				{
					// The pan is divided by the zoom amount, so each pixel of movement scrolls
					// less when zoomed in. A zero trim skips the division.
					posDiffForScroll.x /= valCloseTrim * vecAccuracyForScaleMove.x;
					posDiffForScroll.y /= valCloseTrim * vecAccuracyForScaleMove.y;
				}

				vecSetPos.x = vecSetPosForCamera.x + posDiffForScroll.x;
				vecSetPos.y = vecSetPosForCamera.y + posDiffForScroll.y;

				// Example: a trim of 2.4 limits X to ±1.08 and Y to ±1.44 around world zero. At
				// the original scale the trim is 0, so X and Y are held at 0.
				float valRangeX = valCloseTrim * vecAccuracyForScale.x;
				float valRangeY = valCloseTrim * vecAccuracyForScale.y;

				if (vecSetPos.x > valRangeX)
				{
					vecSetPos.x = valRangeX;
				}
				if (vecSetPos.y > valRangeY)
				{
					vecSetPos.y = valRangeY;
				}
				if (vecSetPos.x < -valRangeX)
				{
					vecSetPos.x = -valRangeX;
				}
				if (vecSetPos.y < -valRangeY)
				{
					vecSetPos.y = -valRangeY;
				}

				posCloseTrim.x = vecOrgPosForCamera.x - vecSetPos.x;
				posCloseTrim.y = vecOrgPosForCamera.y - vecSetPos.y;

				// Start
				if (Global.singleTouchMoveForCameraPinch)
				{
					// For single-touch moves the start point follows the finger, so the scroll
					// comes only from the accumulated edge push.
					vecFirstTouchPos = pos;
				}
			}
		}

		// Skipped while every target is still zero. Otherwise each value moves a quarter of its
		// remaining gap.
		if (vecSetPos.x != 0 || vecSetPos.y != 0 || vecSetPos.z != 0 || valSetScale != 0)
		{
			vecWorkPos.x += (vecSetPos.x - vecWorkPos.x) / vecAnimeSpeed.x;
			vecWorkPos.y += (vecSetPos.y - vecWorkPos.y) / vecAnimeSpeed.y;
			vecWorkPos.z += (vecSetPos.z - vecWorkPos.z) / vecAnimeSpeed.z;
			valWorkScale += (valSetScale - valWorkScale) / valAnimeSpeed;

			camControl.transform.position = vecWorkPos;
			if (orthoMode)
			{
				camControl.orthographicSize = valWorkScale;
			}

			if (Vector3.Distance(vecWorkPos, vecSetPos) < 0.001f)
			{
				// Snaps the position once it is within 0.001 of the target, leaving the scale to
				// converge on its own.
				vecWorkPos = vecSetPos;
			}
		}
		// Back
		flgSingleTouchBack = flgSingleTouch;
	}


	/**
	* 加算の絶対値
	*/
	public Vector3 VecClamp(Vector3 pos, float val)
	{
		if (pos.x < -val)
		{
			pos.x = -val;
		}
		if (pos.y < -val)
		{
			pos.y = -val;
		}
		if (pos.x > val)
		{
			pos.x = val;
		}
		if (pos.y > val)
		{
			pos.y = val;
		}
		return pos;
	}

	/**
	* OnGUI
	*/
	public void OnGUI()
	{
	}
}
