/*
 * Animates one rolling digit. Its sprite texture is a vertical strip of 11 cells, and Disp shows
 * one cell by setting texture coordinates, easing the current coordinate toward the cell for index
 * on each frame. Setting index remembers the previous value. A change from a nonzero value to 0 is
 * shown as cell 10, and a decrease first jumps the strip back to cell 0, so the digit always rolls
 * forward.
 */
using UnityEngine;

public class RollNumberObj : CommonBase
{
	// 描画位置
    public Rect rect = new Rect(0, 0, 0, 0);

	// 数値
	private int valIndex;
	public Sprite sprBody;

	private float valWorkCoordsY;
	/// <summary>
	/// Each of the 11 cells is 1/11 of the texture height.
	/// </summary>
	private float valUnitHeight = 1f / 11f;
	public float animeFinenessForScroll;

	/* 加算用ワーク */
	private float valBackNumber;

/* コンストラクタ */
	// コンストラクタ
	public RollNumberObj()
	{
		ResetForScroll();
	}

/* 外部メソッド */
	public void ResetForScroll()
	{
		// Target y is 1 - (index+1)/11, e.g. index 0 gives 10/11 and index 10 gives 0.
		float coordsY1 = 1f - valUnitHeight * ( index+1 );
        valWorkCoordsY = coordsY1;
	}

/* 内部メソッド */
	// 描画
    public void Disp()
    {
		float coordsY1 = 1f - valUnitHeight * ( index+1 );
		// Fineness is the scroll fineness divided by the frame-rate constant, floored at 1. Each
		// frame covers 1/fineness of the remaining distance, e.g. 0.3 left with fineness 3 moves
		// 0.1, and fineness 1 jumps straight to the target.
		float fineness = animeFinenessForScroll == 0 ? 1 : animeFinenessForScroll / Global.frameRateForAddCnt;
		if (fineness <= 1)
		{
			fineness = 1;
		}
		float workCoordsY = ( coordsY1 - valWorkCoordsY ) / fineness;
		valWorkCoordsY += workCoordsY;

		sprBody.rectCoords = new Rect(0, valWorkCoordsY, 1, valUnitHeight);
		sprBody.animeFineness = animeFineness;
		sprBody.animeFinenessForAlpha = animeFinenessForAlpha;
		sprBody.alphaColor = alphaColor;

        sprBody.rect = rect;
		sprBody.depth = depth;
		sprBody.offsetPosX = offsetPosX;
		sprBody.offsetPosY = offsetPosY;
		
        sprBody.Disp();
    }

/* プロパティ */
	// 数値
	public int index
	{
		get { return valIndex; }
		set
		{
		    if ( valIndex == value ) { return; }
			valIndex = value;

			// After any nonzero digit, 0 becomes cell 10, the one below 9, so 9 to 0 rolls one
			// cell. Setting 0 again while showing 10 keeps 10 without restarting.
			if ( valIndex == 0 && valBackNumber > 0) {
				valIndex = 10;
			}

			// On a decrease, e.g. 10 to 3, the coordinate jumps to cell 0's position and rolls up
			// from there.
			if ( valBackNumber > valIndex ) {
				valWorkCoordsY = 1f - valUnitHeight;
			}
			valBackNumber = valIndex;
		}
	}
}
