/*
 * Shows a time with hundredths, using the hour, minute and second digit rows in their own way: the
 * three-digit first row holds whole minutes, the second holds the seconds within the minute and
 * the third holds hundredths. The constructor computes every position once, from the frame and the
 * screen ratios. SetTime converts a float count of seconds and writes the parts through the value
 * properties. Disp draws the three rows and then both colons.
 */
using UnityEngine;

/// <summary>
/// 経過時間(MM.秒)
/// </summary>
public class TimeNumberMMSec {
    // 時
    private NumberString numberHour;

    // 分
    private NumberString numberMin;

    // 秒
    private NumberString numberSec;

    // 数字の間にある要素１
    private Sprite spritePunctuation1;

    // 数字の間にある要素２
    private Sprite spritePunctuation2;

    // フレーム
    private UnityEngine.Rect rectFrame = new UnityEngine.Rect();


    // コンストラクタ
    public TimeNumberMMSec(Rect frame) {
        rectFrame = frame;

        float ratio_x = Global.GetWidthOfScreenRatio(true);
        float ratio_y = Global.GetHeightOfScreenRatio(true);

        float num_width = ResList_Common.Path_BaseTime_Num_w * ratio_x;
        float num_height = ResList_Common.Path_BaseTime_Num_h * ratio_y;

        float punc_width = ResList_Common.Path_BaseTime_Colon_w * ratio_x;
        float punc_height = ResList_Common.Path_BaseTime_Colon_h * ratio_y;

        float space = ResList_Common.Path_BaseTime_Num_Space * ratio_x;

        // x moves right block by block; after the first row it steps back 8 scaled units and after
        // the second 5, so each block slightly overlaps the one before.
        float x = rectFrame.x;
        float x_offset = 0;

        // 時
        float width = (num_width * 3) + (space * 2);
        Rect rectNumberHour = new Rect(x, rectFrame.y,
                                       width, num_height);
        numberHour = new NumberString(ResList_Common.Path_BaseTime_Num, 3,
                                      num_width, num_height, rectNumberHour,
                                      true);

        // 時と分の間の記号
        x += width - (8 * ratio_x);
        x_offset = -(num_width - (12 * ratio_x));
        spritePunctuation1 = new Sprite(ResList_Common.Path_BaseTime_Colon);
        spritePunctuation1.rect = new Rect(x + x_offset,
                                           rectFrame.y,
                                           punc_width, punc_height);

        // 分
        width = (num_width * 2) + (space * 2);
        Rect rectNumberMin = new Rect(x, rectFrame.y,
                                       width, num_height);
        numberMin = new NumberString(ResList_Common.Path_BaseTime_Num, 2,
                                      num_width, num_height, rectNumberMin,
                                      true);

        // 分と秒の間の記号
        x += width - (5 * ratio_x);
        x_offset = -(num_width - (12 * ratio_x));
        spritePunctuation2 = new Sprite(ResList_Common.Path_BaseTime_Colon);
        spritePunctuation2.rect = new Rect(x + x_offset,
                                           rectFrame.y,
                                           punc_width, punc_height);

        // 秒
        width = (num_width * 2) + (space * 2);
        Rect rectNumberSec = new Rect(x, rectFrame.y,
                                       width, num_height);
        numberSec = new NumberString(ResList_Common.Path_BaseTime_Num, 2,
                                      num_width, num_height, rectNumberSec,
                                      true);
    }

    // 描画
    public void Disp() {
        numberHour.Disp();
        numberMin.Disp();
        numberSec.Disp();
        spritePunctuation1.Disp();
        spritePunctuation2.Disp();
    }

    // 秒を設定
    public void SetTime(float sec) {
        // 59999.99 is 999 minutes and 59.99 seconds, the most the three rows can show; at or above
        // it, the display is pinned to 999, 59 and 99 and the method returns.
        if (sec >= 59999.99f) {
            hourValue = 999;
            minValue = 59;
            secValue = 99;
            return;
        }
        
        // The minutes go into the three-digit first row; below the clamp they are at most 999,
        // since 59999 / 60 = 999.
        long minutes = (long)(sec) / 60;

        if (sec >= 0) {
            hourValue = minutes;
            // The seconds within the minute come from the truncated total: for 125.5 seconds,
            // minutes = 125 / 60 = 2, and this gives 125 % 60 = 5.
            minValue = (long)sec % 60;

            long wholeSec = (long)sec;
            float fraction = sec - wholeSec;
            // Hundredths are truncated, not rounded: 125.5 leaves 0.5, which gives 50.
            secValue = (long)(fraction * 100.0f);
        } else {
            // 表示なし
            hourValue = -1;
            minValue = -1;
            secValue = -1;
        }
    }

    // 時
    public long hourValue {
        set {
            if (numberHour != null) {
                numberHour.number = value;
            }
        }
        get { return (numberHour != null) ? numberHour.number : 0; }
    }

    // 分
    public long minValue {
        set {
            if (numberMin != null) {
                numberMin.number = value;
            }
        }
        get { return (numberMin != null) ? numberMin.number : 0; }
    }

    // 秒
    public long secValue {
        set {
            if (numberSec != null) {
                numberSec.number = value;
            }
        }
        get { return (numberSec != null) ? numberSec.number : 0; }
    }

    // 表示領域
    public Rect rect {
        get { return rectFrame; }
    }
}
