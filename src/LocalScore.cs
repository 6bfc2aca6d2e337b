/*
 * Draws a score readout: a label sprite and, to its right, a rolling-digit number, both placed
 * inside the frame given to the constructor. Disp rescales every size from the shared resource
 * constants by the current screen ratio on each call. On the first call it only creates the number
 * and the label, and from the next call on it only draws them, so the first frame shows nothing.
 * scoreValue goes through the rolling number, so a value set before the first Disp is dropped and
 * reads back as 0.
 */
using UnityEngine;

public class LocalScore
{
    /* アスペクト比調整用 */
    // Toggeキャラクタ 1マス分のサイズ
    private float valNumberWidth = 0;
    /// <summary>
    /// These sizes are recomputed by AdjustScreenRatio at the start of every Disp, so they follow
    /// ratio changes; they stay 0 until then.
    /// </summary>
    private float valNumberHeight = 0;
    private float valSpace = 0;

    private float valLabelWidth = 0;
    private float valLabelHeight = 0;

    /* 描画用 */
    private RollNumberString numberString = null;
    private Sprite sprLabel = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // 数字マス数
    private int valNumberColumn = 7;

    // ラベルのオフセット
    private Vector2 vecLabelOfs = new Vector2(0, 0);

/* コンストラクタ */
    // コンストラクタ
    public LocalScore(Rect frame, Vector2 labelOffset)
    {
        rectFrame = frame;
        vecLabelOfs = labelOffset;
    }


/* 外部メソッド */
    // 画面アスペクト比調整
    public void AdjustScreenRatio()
    {
        // 縦横比補正値を取得
        float ratioWidth = Global.GetWidthOfScreenRatio();
        float ratioHeight = Global.GetHeightOfScreenRatio();

        // Widths and the gap scale by the horizontal ratio and heights by the vertical one, e.g. a
        // constant of 20 with a width ratio of 1.5 becomes 30.
        valNumberWidth = ResList_Common.Path_LocalScore_Num_w * ratioWidth;
        valNumberHeight = ResList_Common.Path_LocalScore_Num_h * ratioHeight;
        valSpace = ResList_Common.Path_LocalScore_Num_Space * ratioWidth;

        valLabelWidth = ResList_Common.Path_LocalScore_Label_w * ratioWidth;
        valLabelHeight = ResList_Common.Path_LocalScore_Label_h * ratioHeight;
    }

    // 描画
    public void Disp()
    {
        AdjustScreenRatio();

        if (numberString == null)
        {
            // The number area gets whatever width is left after the label and the gap, e.g. a
            // frame width of 300, a label of 80 and a gap of 10 leave 210.
            float numFrameWidth = 	rectFrame.width - valLabelWidth - valSpace;

            Rect numFrame = new Rect(	rectFrame.x + valLabelWidth + valSpace
            						, rectFrame.y
            						, numFrameWidth
            						, valNumberHeight );
            numberString = new RollNumberString(	ResList_Common.Path_LocalScore_Num
            										, valNumberColumn
            										, valNumberWidth
            										, valNumberHeight
            										, numFrame
        											, false );
            // The number string passes this fineness to every digit roller on each DispUnit, so
            // each change scrolls over several frames instead of jumping.
            numberString.animeFinenessForScroll = 5f;
        }
        else
        {
            numberString.Disp();
        }

        if (sprLabel == null)
        {
        	sprLabel = new Sprite( ResList_Common.Path_LocalScore_Label );
        	// The label is placed at the frame origin plus vecLabelOfs, not relative to the number
        	// area.
        	sprLabel.rect = new Rect(	rectFrame.x + vecLabelOfs.x
        								, rectFrame.y + vecLabelOfs.y
        								, valLabelWidth
        								, valLabelHeight );
        	sprLabel.scaleMode = ScaleMode.StretchToFill;
		}
		else
		{
			sprLabel.Disp();
		}

    }

/* プロパティ */
	public long scoreValue
	{
		// Reads 0 until the first Disp has created numberString.
		get { return numberString != null ? numberString.number : 0; }
		set
		{
			// A value written before the first Disp is not stored anywhere and is lost.
			if ( numberString != null )
			{
				numberString.number = value;
			}
		}
	}

    public Rect rect
    {
        get { return rectFrame; }
    }

}
