/// <summary>
/// 開始数字表現
/// </summary>
public class StartNumber : CommonBase {
    // 数字
    private NumberString numberString;

    // ラベル
    private Sprite sprLabel;

    // 数字幅
    private float valNumberWidth;

    // 数字高さ
    private float valNumberHeight;

    // ラベル幅
    private float valLabelWidth;

    // ラベル高さ
    private float valLabelHeight;

    // フレーム
    private UnityEngine.Rect rectFrame = new UnityEngine.Rect();

    // 数字の数
    private int valNumberColumn = 2;

    // 数字位置補正
    private UnityEngine.Vector2 vecNumberOfsPos = new UnityEngine.Vector2(0, 0);

    // 数字間のスペース
    private float valSpace = 8.0f;

    // 値
    private long valNumber = 123456789;


    // コンストラクタ
    public StartNumber(UnityEngine.Rect frame) {
        // The frame stays fixed after construction, and both child rectangles below are computed
        // once from it, so a later change of screen ratio does not move them.
        rectFrame = frame;

        // 画面サイズの調整
        AdjustScreenRatio();

        // AdjustScreenRatio must have run first, because the widths and heights used below are
        // only set there and are zero before it runs.
        float ratio_y = Global.GetHeightOfScreenRatio(true);

        // 数字
        float width = valNumberWidth + valSpace;
        width = width * valNumberColumn;
        // The frame width is one digit plus one space per column, plus a scaled margin; with digit
        // width 40, space 8, two columns and ratio 1, that is (40 + 8) * 2 + 50 = 146.
        width += 50 * ratio_y;
        // The number starts at the same 5-unit scaled inset as the label, then moves right by the
        // offset that AdjustScreenRatio builds.
        UnityEngine.Rect rectNumberFrame = new UnityEngine.Rect(rectFrame.x + vecNumberOfsPos.x + 5 * ratio_y,
                                                                rectFrame.y + vecNumberOfsPos.y,
                                                                width, valNumberHeight);
        numberString = new NumberString(ResList_Common.Path_StartLevel_Num, valNumberColumn,
                                        valNumberWidth, valNumberHeight, rectNumberFrame,
                                        false);
        numberString.paddingForZero = true;

        // ラベル
        sprLabel = new Sprite(ResList_Common.Path_StartLevel_Label);
        sprLabel.rect = new UnityEngine.Rect(rectFrame.x + 5 * ratio_y,
                                             rectFrame.y,
                                             valLabelWidth, valLabelHeight);
        sprLabel.scaleMode = UnityEngine.ScaleMode.StretchToFill;
    }

    // 画面サイズの調整
    public void AdjustScreenRatio() {
        float ratio_x = Global.GetWidthOfScreenRatio(true);
        float ratio_y = Global.GetHeightOfScreenRatio(true);

        valNumberWidth = ResList_Common.Path_StartLevel_Num_w * ratio_y;
        valNumberHeight = ResList_Common.Path_StartLevel_Num_h * ratio_x;
        valSpace = ResList_Common.Path_StartLevel_Num_Space * ratio_y;

        valLabelWidth = ResList_Common.Path_StartLevel_Label_w * ratio_y;
        valLabelHeight = ResList_Common.Path_StartLevel_Label_h * ratio_x;

        vecNumberOfsPos.x += 230 * ratio_y;
        // When the constructor calls this, valNumber still holds its initializer, since no setter
        // can run earlier, so the half-digit shift to the left is applied then.
        if (valNumber >= 10) {
            vecNumberOfsPos.x -= valNumberWidth / 2;
        }
    }

    // CommonBaseの継承
    public void Disp() {
        // On each call, this object's offset, depth, alpha and animation settings are copied into
        // both children, so a change made on this object reaches them at the next Disp.
        numberString.offsetPosX = this.offsetPosX;
        numberString.offsetPosY = this.offsetPosY;
        // The value is pushed here rather than in the setter, so a new number appears only from
        // the next Disp.
        numberString.number = valNumber;
        numberString.depth = depth;
        numberString.alphaColor = alphaColor;
        numberString.animeFineness = animeFineness;
        numberString.animeFinenessForAlpha = animeFinenessForAlpha;
        numberString.Disp();

        sprLabel.offsetPosX = this.offsetPosX;
        sprLabel.offsetPosY = this.offsetPosY;
        sprLabel.depth = depth;
        sprLabel.alphaColor = alphaColor;
        sprLabel.animeFineness = animeFineness;
        sprLabel.animeFinenessForAlpha = animeFinenessForAlpha;
        sprLabel.Disp();
    }

    // 値
    public long number {
        set { valNumber = value; }
        get { return valNumber; }
    }
}
