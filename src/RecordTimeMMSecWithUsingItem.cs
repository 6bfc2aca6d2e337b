/*
 * Combines the record-time label and a minutes-and-seconds time with the using-item sprite from
 * the local-time layout, all built once in the constructor. SetTime forwards the value, then makes
 * the item sprite opaque only when the value is exactly -10 and transparent otherwise, so the
 * indicator can switch off again. Disp hides the digits while the item sprite's alpha is nonzero
 * and always draws the label and the item.
 */
using UnityEngine;

public class RecordTimeMMSecWithUsingItem
{
    /* 描画用 */
    private TimeNumberMMSec timeNumberMMSec = null;
    private Sprite sprLabel = null;
    private Sprite sprUseItem = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // ラベルのオフセット
    private Vector2 vecLabelOfs = new Vector2(0, 0);

/* コンストラクタ */
    // コンストラクタ
    public RecordTimeMMSecWithUsingItem(Rect frame, Vector2 labelOffset)
    {
        rectFrame = frame;
        vecLabelOfs = labelOffset;

		// 縦横比補正値を取得
        float ratioWidth = Global.GetWidthOfScreenRatio();
        float ratioHeight = Global.GetHeightOfScreenRatio();

		// ラベル
        float labelW = ResList_Common.Path_RecordTime_Label_w * ratioWidth;
        float labelH = ResList_Common.Path_RecordTime_Label_h * ratioHeight;
		float labelSpace = ResList_Common.Path_RecordTime_Label_Space * ratioWidth;
        sprLabel = new Sprite( ResList_Common.Path_RecordTime_Label );
		// The label uses the record-time sizes and is offset from the frame origin by vecLabelOfs.
		sprLabel.rect = new Rect(	rectFrame.x + vecLabelOfs.x
        							, rectFrame.y + vecLabelOfs.y
        							, labelW
        							, labelH );

		// TIME
        float labelWUI = ResList_Common.Path_LocalTime_Label_w * ratioWidth;
        float labelHUI = ResList_Common.Path_LocalTime_Label_h * ratioWidth;
        // The digits start after the record-time label and gap and keep the full frame size.
        timeNumberMMSec = new TimeNumberMMSec( new Rect( rectFrame.x + labelW + labelSpace, rectFrame.y, rectFrame.width, rectFrame.height ) );
		
		// USING ITEM
		float using_w = ResList_Common.Path_LocalTime_Using_w * ratioWidth;
		float using_h = ResList_Common.Path_LocalTime_Using_h * ratioHeight;
		float using_padding = ResList_Common.Path_LocalTime_Label_Space * ratioHeight;
        sprUseItem = new Sprite( ResList_Common.Path_LocalTime_Using );
		sprUseItem.rect = new Rect(	rectFrame.x + labelWUI + labelHUI
        							, rectFrame.y + using_padding
        							, using_w
        							, using_h );
		// Alpha 0 at start keeps the digits visible until SetTime reports -10.
		sprUseItem.alphaColor = 0f;
		sprUseItem.animeFinenessForAlpha = 20f;
		sprUseItem.ResetAnimeForAlpha();
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
    	if( sprUseItem.alphaColor == 0f ){
        	timeNumberMMSec.Disp();
        }
        sprLabel.Disp();
		sprUseItem.Disp();
    }

    public void SetTime(float sec){
		timeNumberMMSec.SetTime(sec);
    	// This is exact float equality: -10f turns the item on, while -10.5 or -9.99 turn it off.
    	if( sec == -10f ){
			sprUseItem.alphaColor = 1f;
		} else {
			sprUseItem.alphaColor = 0f;
		}
	}

/* プロパティ */
	public long hourValue
	{
		get { return timeNumberMMSec != null ? timeNumberMMSec.hourValue : 0; }
		set
		{
			if ( timeNumberMMSec != null )
			{
				timeNumberMMSec.hourValue = value;
			}
		}
	}

	public long minValue
	{
		get { return timeNumberMMSec != null ? timeNumberMMSec.minValue : 0; }
		set
		{
			if ( timeNumberMMSec != null )
			{
				timeNumberMMSec.minValue = value;
			}
		}
	}

	public long secValue
	{
		get { return timeNumberMMSec != null ? timeNumberMMSec.secValue : 0; }
		set
		{
			if ( timeNumberMMSec != null )
			{
				timeNumberMMSec.secValue = value;
			}
		}
	}

    public Rect rect
    {
        get { return rectFrame; }
    }
}
