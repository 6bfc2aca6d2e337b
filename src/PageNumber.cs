/*
 * Shows a page indicator as two one-column NumberStrings with a separator sprite between them,
 * laid out left to right in the constructor from scaled resource sizes. SetPageNo or the
 * properties store the values, and Disp draws both numbers and then the separator. Each number has
 * one column, so only single-digit pages display in full. A value of 12 formats as "12", and the
 * second digit fails DispUnit's range check, so only "1" is drawn.
 */
using UnityEngine;

public class PageNumber
{
    /* 描画用 */
    private NumberString numberHour = null;
    private NumberString numberMin = null;
    private Sprite spritePunctuation1 = null;

    // 全体
    private Rect rectFrame = new Rect();

/* コンストラクタ */
    // コンストラクタ
    public PageNumber(Rect frame)
    {
        rectFrame = frame;

		// 縦横比補正値を取得
        float ratioWidth = Global.GetWidthOfScreenRatio();
        float ratioHeight = Global.GetHeightOfScreenRatio();

        float numW = ResList_Common.Path_PageNumber_Num_w * ratioWidth;
        float numH = ResList_Common.Path_PageNumber_Num_h * ratioHeight;
        float colonW = ResList_Common.Path_PageNumber_Colon_w * ratioWidth;
        float colonH = ResList_Common.Path_PageNumber_Colon_h * ratioHeight;
        float space = ResList_Common.Path_PageNumber_Num_Space * ratioWidth;

        // posX advances by number width plus gap, then separator width plus gap, e.g. number 20,
        // gap 5 and separator 10 from x=0 put the current page at 0, the separator at 25 and the
        // total at 40.
        float posX = rectFrame.x;
        float numFrameW = numW * 1f;

		// 現在のページ
        Rect currentFrame = new Rect( posX, rectFrame.y, numFrameW + space, numH );
        // numberHour holds the current page; its frame is one slot plus the gap wide.
        numberHour = new NumberString( ResList_Common.Path_PageNumber_Num, 1, numW, numH, currentFrame, false );
        posX += numFrameW + space;

		// 区切り
        spritePunctuation1 = new Sprite( ResList_Common.Path_PageNumber_Colon );
        spritePunctuation1.rect = new Rect( posX, rectFrame.y, colonW, colonH );
        posX += colonW + space;

		// 総ページ
        Rect totalFrame = new Rect( posX, rectFrame.y, numFrameW + space, numH );
        // numberMin holds the total page count.
        numberMin = new NumberString( ResList_Common.Path_PageNumber_Num, 1, numW, numH, totalFrame, false );
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
        numberHour.Disp();
        numberMin.Disp();
        spritePunctuation1.Disp();
    }

    /// <summary>
    /// Both numbers are created in the constructor, so both values are always stored.
    /// </summary>
    public void SetPageNo(int currentPage, int totalPage)
    {
		if ( numberHour != null )
		{
			numberHour.number = currentPage;
		}
		if ( numberMin != null )
		{
			numberMin.number = totalPage;
		}
    }

/* プロパティ */
	public long currentPage
	{
		get { return numberHour != null ? numberHour.number : 0; }
		set
		{
			if ( numberHour != null )
			{
				numberHour.number = value;
			}
		}
	}

	public long totalPage
	{
		get { return numberMin != null ? numberMin.number : 0; }
		set
		{
			if ( numberMin != null )
			{
				numberMin.number = value;
			}
		}
	}

    public Rect rect
    {
        get { return rectFrame; }
    }
}
