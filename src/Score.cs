/*
 * Draws the total score: a rolling-digit number with a label placed above the frame's top edge.
 * Disp rescales every size from the shared resource constants on each call. The first call only
 * creates the number and the label, and later calls only draw them, so nothing shows on the first
 * frame. scoreValue goes through the rolling number, so a value written before the first Disp is
 * lost and reads back as 0.
 */
using UnityEngine;

public class Score
{
    /* アスペクト比調整用 */
    // Toggeキャラクタ 1マス分のサイズ
    private float valNumberWidth = 0;
    private float valNumberHeight = 0;
    /// <summary>
    /// These sizes are refreshed on every Disp through AdjustScreenRatio.
    /// </summary>
    private float valSpace = 0;

    private float valLabelWidth = 0;
    private float valLabelHeight = 0;
    private float valLabelOfsY = 0;

    /* 描画用 */
    private RollNumberString numberString = null;
    private Sprite sprLabel = null;

    // スコア全体
    private Rect rectFrame = new Rect();

    // 数字マス数
    private int valNumberColumn = 7;

/* コンストラクタ */
    // コンストラクタ
    public Score(Rect frame)
    {
        rectFrame = frame;
    }

/* 外部メソッド */
    // 画面アスペクト比調整
    public void AdjustScreenRatio()
    {
        // 縦横比補正値を取得
        float ratioWidth = Global.GetWidthOfScreenRatio();
        float ratioHeight = Global.GetHeightOfScreenRatio();

        valNumberWidth = ResList_Common.Path_TotalScore_Num_w * ratioWidth;
        valNumberHeight = ResList_Common.Path_TotalScore_Num_h * ratioHeight;
        valSpace = ResList_Common.Path_TotalScore_Num_Space * ratioWidth;

        valLabelWidth = ResList_Common.Path_TotalScore_Label_w * ratioWidth;
        valLabelHeight = ResList_Common.Path_TotalScore_Label_h * ratioHeight;
        // A fixed -28 units, scaled by the vertical ratio, e.g. -42 at ratio 1.5, moves the label
        // toward smaller y from the frame top.
        valLabelOfsY = -28f * ratioHeight;
    }

    // 描画
    public void Disp()
    {
        AdjustScreenRatio();

        if (numberString == null)
        {
            // The number gets the frame width left after the label and the gap, e.g. 400 - 100 -
            // 12 = 288, although the label is drawn above rather than beside it.
            float numFrameWidth = rectFrame.width - valLabelWidth - valSpace;
            Rect numFrame = new Rect(rectFrame.x + valLabelWidth + valSpace
            						, rectFrame.y
            						, numFrameWidth
            						, valNumberHeight );
            numberString = new RollNumberString(	ResList_Common.Path_TotalScore_Num
            										, valNumberColumn
            										, valNumberWidth
            										, valNumberHeight
            										, numFrame
        											, false );
            // Each digit eases toward its new cell over several frames.
            numberString.animeFinenessForScroll = 5f;
        }
        else
        {
            // Draws only on calls after the one that created numberString.
            numberString.Disp();
        }

        if (sprLabel == null)
        {
        	sprLabel = new Sprite( ResList_Common.Path_TotalScore_Label );
        	// The label's x is the frame's x; only y is shifted.
        	sprLabel.rect = new Rect(	rectFrame.x
        								, rectFrame.y + valLabelOfsY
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
		get { return numberString != null ? numberString.number : 0; }
		set
		{
			// A value written before the first Disp is not stored.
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
