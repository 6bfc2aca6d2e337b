/*
 * Shows a recorded time as a label sprite followed by a TimeNumber, both laid out once in the
 * constructor from resource sizes scaled by the screen ratio. SetTime forwards the seconds
 * unchanged, with no cap. Disp draws the digits and then the label. The hour, minute and second
 * properties forward to TimeNumber, which the constructor always creates, so their 0 fallback does
 * not arise.
 */
using UnityEngine;

public class RecordTime
{
    /* 描画用 */
    private TimeNumber timeNumber = null;
    private Sprite sprLabel = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // ラベルのオフセット
    private Vector2 vecLabelOfs = new Vector2(0, 0);

/* コンストラクタ */
    // コンストラクタ
    public RecordTime(Rect frame, Vector2 labelOffset)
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
		// The label is offset from the frame origin by vecLabelOfs.
		sprLabel.rect = new Rect(	rectFrame.x + vecLabelOfs.x
        							, rectFrame.y + vecLabelOfs.y
        							, labelW
        							, labelH );

		// TIME
        timeNumber = new TimeNumber( new Rect( rectFrame.x + labelW + labelSpace, rectFrame.y, rectFrame.width, rectFrame.height ) );
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
        timeNumber.Disp();
        sprLabel.Disp();
    }

    public void SetTime(long sec){
		timeNumber.SetTime(sec);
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
