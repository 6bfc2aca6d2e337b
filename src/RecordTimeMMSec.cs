/*
 * Shows a recorded time in minutes and seconds: a label sprite followed by a TimeNumberMMSec, both
 * laid out once in the constructor from resource sizes scaled by the screen ratio. SetTime
 * forwards the float seconds unchanged, with no cap. Disp draws the digits and then the label. The
 * hour, minute and second properties forward to the time object, which the constructor always
 * creates.
 */
using UnityEngine;

public class RecordTimeMMSec
{
    /* 描画用 */
    private TimeNumberMMSec timeNumberMMSec = null;
    private Sprite sprLabel = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // ラベルのオフセット
    private Vector2 vecLabelOfs = new Vector2(0, 0);

/* コンストラクタ */
    // コンストラクタ
    public RecordTimeMMSec(Rect frame, Vector2 labelOffset)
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
		// The label sits at the frame origin plus vecLabelOfs.
		sprLabel.rect = new Rect(	rectFrame.x + vecLabelOfs.x
        							, rectFrame.y + vecLabelOfs.y
        							, labelW
        							, labelH );

		// TIME
        timeNumberMMSec = new TimeNumberMMSec( new Rect( rectFrame.x + labelW + labelSpace, rectFrame.y, rectFrame.width, rectFrame.height ) );
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
        timeNumberMMSec.Disp();
        sprLabel.Disp();
    }

    /// <summary>
    /// Unlike the local-time readouts, no upper cap or item check is applied here.
    /// </summary>
    public void SetTime(float sec){
		timeNumberMMSec.SetTime(sec);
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
