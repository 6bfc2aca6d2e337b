/*
 * Same layout as the whole-second time readout, but drives a minutes-and-seconds TimeNumberMMSec
 * with a float value. The constructor builds the label, the digit area after it and a using-item
 * sprite over that area, sizing them by the screen ratios sampled once. SetTime caps the value and
 * forwards it. A value of -10 or less makes the item sprite opaque, and Disp then stops drawing
 * the digits, because it draws them only while that alpha is exactly 0. SetTime never clears the
 * alpha again.
 */
using UnityEngine;

public class LocalTimeMMSec
{
    /* アスペクト比調整用 */
    public float ratioWidth;
    public float ratioHeight;
    /* 描画用 */
    private TimeNumberMMSec timeNumber = null;
    private Sprite sprLabel = null;
    private Sprite sprUseItem = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // ラベルのオフセット
    private Vector2 vecLabelOfs = new Vector2(0, 0);

/* コンストラクタ */
    // コンストラクタ
    public LocalTimeMMSec(Rect frame, Vector2 labelOffset)
    {
        rectFrame = frame;
        vecLabelOfs = labelOffset;

		// 縦横比補正値を取得
        ratioWidth = Global.GetWidthOfScreenRatio();
        ratioHeight = Global.GetHeightOfScreenRatio();

		// ラベル
        float labelW = ResList_Common.Path_LocalTime_Label_w * ratioWidth;
		// The label-to-digit gap uses the label height constant scaled by the width ratio,
		// matching the whole-second version.
		float labelWPadding = ResList_Common.Path_LocalTime_Label_h * ratioWidth;
		float labelH = 36 * ratioHeight;	// フォントサイズの都合上専用上書き
        sprLabel = new Sprite( ResList_Common.Path_LocalTime_Label );
		sprLabel.rect = new Rect(	rectFrame.x + vecLabelOfs.x
        							, rectFrame.y + vecLabelOfs.y
        							, labelW
        							, labelH );

		// USING ITEM
		float using_w = ResList_Common.Path_LocalTime_Using_w * ratioWidth;
		float using_h = ResList_Common.Path_LocalTime_Using_h * ratioHeight;
		float using_padding = ResList_Common.Path_LocalTime_Label_Space * ratioHeight;
        sprUseItem = new Sprite( ResList_Common.Path_LocalTime_Using );
		// The item sprite shares the digits' x position and is pushed down by using_padding, so it
		// overlays the time.
		sprUseItem.rect = new Rect(	rectFrame.x + labelW + labelWPadding
        							, rectFrame.y + using_padding
        							, using_w
        							, using_h );
		// Alpha 0 here is what lets Disp draw the digits at first.
		sprUseItem.alphaColor = 0f;
		sprUseItem.animeFinenessForAlpha = 20f;
		sprUseItem.ResetAnimeForAlpha();

		// TIME
        timeNumber = new TimeNumberMMSec( new Rect( rectFrame.x + labelW + labelWPadding, rectFrame.y, rectFrame.width, rectFrame.height ) );
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
    	// This is an exact float comparison, so any nonzero alpha hides the digits.
    	if( sprUseItem.alphaColor == 0f ) {
					timeNumber.Disp();
		}
		sprLabel.Disp();
		sprUseItem.Disp();
    }
    
    public void SetTime(float sec){
    	// MaxTime設定
    	float maxSec = 59999.99f;
    	if( sec > maxSec ){
    		sec = maxSec;
    	}
    	timeNumber.SetTime(sec);
    	// Compared after capping; -10.0 and -12.5 both turn the item on, -9.99 does not.
    	if( sec <= -10 ){
			sprUseItem.alphaColor = 1f;
		}
    }

/* プロパティ */
	public long hourValue
	{
		get { return timeNumber != null ? timeNumber.hourValue : 0; }
		set
		{
			if ( timeNumber != null )
			{
				timeNumber.hourValue = value;
			}
		}
	}

	public long minValue
	{
		get { return timeNumber != null ? timeNumber.minValue : 0; }
		set
		{
			if ( timeNumber != null )
			{
				timeNumber.minValue = value;
			}
		}
	}

	public long secValue
	{
		get { return timeNumber != null ? timeNumber.secValue : 0; }
		set
		{
			if ( timeNumber != null )
			{
				timeNumber.secValue = value;
			}
		}
	}

    public Rect rect
    {
        get { return rectFrame; }
    }
}
