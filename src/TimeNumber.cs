/*
 * Shows a time as hours, minutes and seconds. The constructor lays out three digit rows and two
 * colon sprites once, using the frame and the current screen ratios. SetTime splits a count of
 * seconds into the three parts and writes them into the digit rows through the value properties.
 * Disp draws the three rows and then both colons each time it is called. Nothing recomputes the
 * layout later, so the frame and ratios at construction decide every position.
 */
using UnityEngine;

/// <summary>
/// 経過時間
/// </summary>
public class TimeNumber {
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
    public TimeNumber(Rect frame) {
        rectFrame = frame;

        float ratio_x = Global.GetWidthOfScreenRatio(true);
        float ratio_y = Global.GetHeightOfScreenRatio(true);

        float num_width = ResList_Common.Path_BaseTime_Num_w * ratio_x;
        float num_height = ResList_Common.Path_BaseTime_Num_h * ratio_y;

        float punc_width = ResList_Common.Path_BaseTime_Colon_w * ratio_x;
        float punc_height = ResList_Common.Path_BaseTime_Colon_h * ratio_y;

        float space = ResList_Common.Path_BaseTime_Num_Space * ratio_x;

        // x is the running left edge; each block starts where the previous one ended, minus a
        // small scaled overlap.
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
        // The colon sits to the left of where the minutes begin: with digit width 30 and ratio 1,
        // the offset is -(30 - 12) = -18.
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
    public void SetTime(long sec) {
        // The hour is clamped before the sign check, while minutes and seconds come from the
        // unclamped total, so 3,600,000 seconds (1000 hours) shows as 999 hours, 0 minutes and 0
        // seconds.
        long hour = sec / 60 / 60;
        if (hour > 999) {   // 999時間までの表記しかできない
            hour = 999;
        }

        if (sec >= 0) {
            hourValue = hour;
            // For 3725 seconds: hour 1, minutes (3725 / 60) % 60 = 2, seconds 3725 % 60 = 5.
            minValue = (sec / 60) % 60;
            secValue = sec % 60;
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
        // The getter reads back from the digit row rather than from a field of its own.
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
