/// <summary>
/// ターンカウント
/// </summary>
public class TurnCount {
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
    private int valNumberColumn = 4;

    // ラベルのオフセット位置
    private UnityEngine.Vector2 vecLabelOfs = new UnityEngine.Vector2(0, 0);


    // コンストラクタ
    public TurnCount(UnityEngine.Rect frame, UnityEngine.Vector2 labelOffset) {
        // Only the frame and the label offset are kept here; the sizes and components are created
        // later, by the first Disp or by SetCompleteIsImpossible.
        rectFrame = frame;
        vecLabelOfs = labelOffset;
    }

    // スクリーン比による調整
    public void AdjustScreenRatio() {
        // Disp calls this every frame, but the sizes only take effect when a component is built,
        // so components already built keep their old sizes.
        float ratio_x = Global.GetWidthOfScreenRatio(true);
        float ratio_y = Global.GetHeightOfScreenRatio(true);

        valNumberWidth = ResList_Common.Path_TurnCount_Num_w * ratio_x;
        valNumberHeight = ResList_Common.Path_TurnCount_Num_h * ratio_y;
        valSpace = ResList_Common.Path_TurnCount_Num_Space * ratio_x;

        valLabelWidth = ResList_Common.Path_TurnCount_Label_w * ratio_x;
        valLabelHeight = ResList_Common.Path_TurnCount_Label_h * ratio_y;
    }

    // このレベルはネバーコンプリートです
    public void SetCompleteIsImpossible() {
        // 数字
        float numberWidth = rectFrame.width - valLabelWidth - valSpace;
        // The sizes come from fields that AdjustScreenRatio fills, so they are still zero unless
        // Disp or AdjustScreenRatio has run before this call.
        UnityEngine.Rect rectNumberFrame = new UnityEngine.Rect(rectFrame.x + valLabelWidth + valSpace,
                                                                rectFrame.y,
                                                                numberWidth, valNumberHeight);
        // Both components are replaced with the never-complete resources, and because Disp only
        // builds a component when its field is null, these stay in use from then on. The new digit
        // row does not receive the count that the previous one held.
        numberString = new RollNumberString(ResList_Common.Path_TurnCount_Num_Never_Complete, valNumberColumn,
                                            valNumberWidth, valNumberHeight, rectNumberFrame,
                                            false);
        numberString.animeFinenessForScroll = 5;    // 回転速度

        // ラベル
        sprLabel = new Sprite(ResList_Common.Path_TurnCount_Label_Never_Complete);
        // The label sits at the frame corner moved by the constructor's offset, not centred on the
        // digits.
        sprLabel.rect = new UnityEngine.Rect(rectFrame.x + vecLabelOfs.x,
                                             rectFrame.y + vecLabelOfs.y,
                                             valLabelWidth, valLabelHeight);
        sprLabel.scaleMode = UnityEngine.ScaleMode.StretchToFill;
    }

    // 点滅開始
    public void StartBlinking() {
        // Before the digit row exists this does nothing, so blinking asked for before the first
        // Disp is not remembered.
        if (numberString != null) {
            numberString.StartBlinking();
        }
    }

    // 点滅終了
    public void StopBlinking() {
        if (numberString != null) {
            numberString.StopBlinking();
        }
    }

    // 描画
    public void Disp() {
        // 画面サイズの調整
        AdjustScreenRatio();

        // 数字コンポーネントはコンストラクタで生成できないため、ここで初期化
        if (numberString == null) {
            // 数字
            float numberWidth = rectFrame.width - valLabelWidth - valSpace;
            // The digits take the frame width left after the label and one space; with frame width
            // 200, label width 80 and space 10, they start at x + 90 and are 110 wide.
            UnityEngine.Rect rectNumberFrame = new UnityEngine.Rect(rectFrame.x + valLabelWidth + valSpace,
                                                                    rectFrame.y,
                                                                    numberWidth, valNumberHeight);
            // The call that builds a component draws nothing; drawing begins with the next Disp.
            numberString = new RollNumberString(ResList_Common.Path_TurnCount_Num, valNumberColumn,
                                                valNumberWidth, valNumberHeight, rectNumberFrame,
                                                false);
            numberString.animeFinenessForScroll = 5;    // 回転速度
        } else {
            numberString.Disp();
        }
        
        // ラベルコンポーネントはコンストラクタで生成できないため、ここで初期化
        if (sprLabel == null) {
            // ラベル
            sprLabel = new Sprite(ResList_Common.Path_TurnCount_Label);
            sprLabel.rect = new UnityEngine.Rect(rectFrame.x + vecLabelOfs.x,
                                                 rectFrame.y + vecLabelOfs.y,
                                                 valLabelWidth, valLabelHeight);
            sprLabel.scaleMode = UnityEngine.ScaleMode.StretchToFill;
        } else {
            sprLabel.Disp();
        }
    }

    // ターンカウントをセットする
    public void SetTurnCount(long turnCount) {
        // A count set before the digit row exists is dropped, so callers need at least one Disp,
        // or SetCompleteIsImpossible, first.
        if (numberString != null) {
            numberString.number = turnCount;
        }
    }

    // 表示領域
    public UnityEngine.Rect rect {
        get { return rectFrame; }
    }
}
