/// <summary>
/// ターゲットスコア表現
/// </summary>
public class TargetScore : CommonBase {
    // 数字
    private RollNumberString numberString;

    // ラベル
    private Sprite sprLabel;

    // 数字幅
    private float valNumberWidth;

    // 数字高さ
    private float valNumberHeight;

    // 数字間のスペース
    private float valSpace;

    // ラベル幅
    private float valLabelWidth;

    // ラベル高さ
    private float valLabelHeight;

    // フレーム
    private UnityEngine.Rect rectFrame = new UnityEngine.Rect();

    // 数字の数
    private int valNumberColumn = 7;

    // The target score, also while the digit component does not exist yet.
    private long valScore;

    #region public
    // コンストラクタ
    public TargetScore(UnityEngine.Rect frame) {
        // Only the frame is stored here; the sizes and both child components wait for the first
        // Disp.
        rectFrame = frame;
    }

    // スクリーン比による調整
    public void AdjustScreenRatio() {
        // Disp calls this every frame, but the results are only used when a component is first
        // created, so later ratio changes do not resize components that already exist.
        float ratio_x = Global.GetWidthOfScreenRatio(true);
        float ratio_y = Global.GetHeightOfScreenRatio(true);

        valNumberWidth = ResList_Common.Path_TargetScore_Num_w * ratio_x;
        valNumberHeight = ResList_Common.Path_TargetScore_Num_h * ratio_y;
        valSpace = ResList_Common.Path_TargetScore_Num_Space * ratio_x;

        valLabelWidth = ResList_Common.Path_TargetScore_Label_w * ratio_x;
        valLabelHeight = ResList_Common.Path_TargetScore_Label_h * ratio_y;
    }

    // 描画
    public void Disp() {
        // 画面サイズの調整
        AdjustScreenRatio();
        
        // 数字コンポーネントはコンストラクタで生成できないため、ここで初期化
        if (numberString == null) {
            // 数字
            float numberWidth = rectFrame.width - valLabelWidth - valSpace;
            // The digits fill what is left of the frame to the right of the label and one space;
            // with frame width 300, label width 100 and space 10, they start at x + 110 and are
            // 190 wide.
            UnityEngine.Rect rectNumberFrame = new UnityEngine.Rect(rectFrame.x + valLabelWidth + valSpace,
                                                                    rectFrame.y,
                                                                    numberWidth, valNumberHeight);
            // The call that creates a component draws nothing; drawing starts with the second
            // Disp.
            numberString = new RollNumberString(ResList_Common.Path_TargetScore_Num, valNumberColumn,
                                                valNumberWidth, valNumberHeight, rectNumberFrame,
                                                false);
            numberString.paddingForZero = false;    // ゼロ桁詰めをしない
            numberString.number = valScore;
            numberString.animeFinenessForScroll = 5;// 回転速度
        } else {
            // Only the alpha settings are forwarded each frame; this object's offset and depth are
            // not passed on.
            numberString.animeFinenessForAlpha = animeFinenessForAlpha;
            numberString.alphaColor = alphaColor;
            numberString.Disp();
        }
        
        // ラベルコンポーネントはコンストラクタで生成できないため、ここで初期化
        if (sprLabel == null) {
            // ラベル
            sprLabel = new Sprite(ResList_Common.Path_TargetScore_Label);
            // The label is centred on the digit row: with digit height 40 and label height 30, it
            // sits 5 units below the frame top.
            sprLabel.rect = new UnityEngine.Rect(rectFrame.x,
                                                 rectFrame.y + (valNumberHeight - valLabelHeight) / 2,
                                                 valLabelWidth, valLabelHeight);
            sprLabel.scaleMode = UnityEngine.ScaleMode.StretchToFill;
        } else {
            sprLabel.animeFinenessForAlpha = animeFinenessForAlpha;
            sprLabel.alphaColor = alphaColor;
            sprLabel.Disp();
        }
    }

    // ターゲットスコア値
    public long scoreValue {
        set {
            // A score set before the first Disp is kept and handed on when the digit component is
            // created.
            valScore = value;
            if (numberString != null) {
                numberString.number = value;
            }
        }
        // This reads the stored copy, so it gives the same answer before and after the digit
        // component exists.
        get { return valScore; }
    }

    // 表示領域
    public UnityEngine.Rect rect {
        get { return rectFrame; }
    }
    #endregion
}
