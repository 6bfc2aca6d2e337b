/*
 * Builds a time readout once in the constructor: a label, a TimeNumber placed after it, and a
 * using-item sprite over the digit area, all sized by the screen ratios sampled at that moment.
 * SetTime caps the seconds and forwards them to TimeNumber. A value of -10 or less makes the item
 * sprite opaque. Disp draws the digits only while that sprite's alpha is exactly 0, so from then
 * on only the label and the item show, because SetTime never sets the alpha back to 0.
 */
using UnityEngine;

public class LocalTime
{
    /* アスペクト比調整用 */
    public float ratioWidth;
    public float ratioHeight;
    /* 描画用 */
    private TimeNumber timeNumber = null;
    private Sprite sprLabel = null;
    private Sprite sprUseItem = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // ラベルのオフセット
    private Vector2 vecLabelOfs = new Vector2(0, 0);

/* コンストラクタ */
    // コンストラクタ
    public LocalTime(Rect frame, Vector2 labelOffset)
    {
        rectFrame = frame;
        vecLabelOfs = labelOffset;

		// 縦横比補正値を取得
        ratioWidth = Global.GetWidthOfScreenRatio();
        ratioHeight = Global.GetHeightOfScreenRatio();

		// ラベル
        float labelW = ResList_Common.Path_LocalTime_Label_w * ratioWidth;
		// The gap between the label and the digits takes the label's height constant, scaled by
		// the width ratio.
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
		// The item sprite starts at the same x as the digits, so it covers them; using_padding
		// moves it down from the frame top.
		sprUseItem.rect = new Rect(	rectFrame.x + labelW + labelWPadding
        							, rectFrame.y + using_padding
        							, using_w
        							, using_h );
		// Starting at alpha 0 keeps the digits visible in Disp until SetTime raises it.
		sprUseItem.alphaColor = 0f;
		sprUseItem.animeFinenessForAlpha = 20f;
		sprUseItem.ResetAnimeForAlpha();

		// TIME
        timeNumber = new TimeNumber( new Rect( rectFrame.x + labelW + labelWPadding, rectFrame.y, rectFrame.width, rectFrame.height ) );
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
    	if( sprUseItem.alphaColor == 0f ) { 
					timeNumber.Disp();
		}
		sprLabel.Disp();
		sprUseItem.Disp();
    }
    
    public void SetTime(long sec){
    	// MaxTime設定
    	long maxSec = 3599999;
    	if( sec > maxSec ){
    		sec = maxSec;
    	}
    	timeNumber.SetTime(sec);
    	// The check runs after the cap on the value already sent to TimeNumber, so -10 or -25 both
    	// show the item.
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
