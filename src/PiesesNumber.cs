/*
 * Draws a count as a three-column NumberString with a label sprite to its right. Disp recomputes
 * the scaled sizes on every call and creates the number and label on first use. Unlike the score
 * readouts, it draws them in that same call. Each call pushes the stored number and the inherited
 * depth into the children. number touches only the local field, so it can be set before the first
 * Disp.
 */
using UnityEngine;

public class PiesesNumber : CommonBase
{
    /* アスペクト比調整用 */
    private float valNumberWidth = 0;
    private float valNumberHeight = 0;

    private float valLabelWidth = 0;
    private float valLabelHeight = 0;

    /* 描画用 */
    private NumberString numberString = null;
    private Sprite sprLabel = null;

    // 全体
    private Rect rectFrame = new Rect();

    // 数字マス数
    private int valNumberColumn = 3;

    // 数字と数字の間隔
    private float valSpace = 7f;

    // 数値
    private long valNumber = 1234;

/* コンストラクタ */
    // コンストラクタ
    public PiesesNumber(Rect frame)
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

        valNumberWidth = ResList_Common.Path_Pieces_Num_w * ratioWidth;
        valNumberHeight = ResList_Common.Path_Pieces_Num_h * ratioHeight;
        valSpace = ResList_Common.Path_Pieces_Num_Space * ratioWidth;

        valLabelWidth = ResList_Common.Path_Pieces_Label_w * ratioWidth;
        valLabelHeight = ResList_Common.Path_Pieces_Label_h * ratioHeight;
    }

    // 描画
    public void Disp()
    {
        AdjustScreenRatio();

        // The width is three digits plus two gaps, e.g. 20*3 + 7*2 = 74. NumberString then spaces
        // the digits at 74/4 = 18.5 per slot.
        float numFrameWidth = valNumberWidth * valNumberColumn + valSpace * (valNumberColumn - 1);

        if (numberString == null)
        {
            Rect numFrame = new Rect(	rectFrame.x
            						, rectFrame.y
            						, numFrameWidth
            						, valNumberHeight );
            numberString = new NumberString(	ResList_Common.Path_Pieces_Num
            									, valNumberColumn
            									, valNumberWidth
            									, valNumberHeight
            									, numFrame
            									, false );
        }
        if (numberString != null)
        {
            // Positions past three columns are dropped, e.g. 1234 draws "123".
            numberString.number = valNumber;
            // Depth is copied every frame, so a change on this object reaches both children.
            numberString.depth = depth;
            numberString.Disp();
        }

        if (sprLabel == null)
        {
        	sprLabel = new Sprite( ResList_Common.Path_Pieces_Label );
        	// The label starts one more gap after the number area.
        	sprLabel.rect = new Rect(	rectFrame.x + numFrameWidth + valSpace
        								, rectFrame.y
        								, valLabelWidth
        								, valLabelHeight );
        	sprLabel.scaleMode = ScaleMode.StretchToFill;
        }
        if (sprLabel != null)
        {
            sprLabel.depth = depth;
            sprLabel.Disp();
        }
    }

/* プロパティ */
	// 数値
	public long number
	{
		get { return valNumber; }
		set { valNumber = value; }
	}

    public Rect rect
    {
        get { return rectFrame; }
    }
}
