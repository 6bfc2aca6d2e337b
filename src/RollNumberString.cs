/*
 * Rolling-digit version of NumberString. Each column holds one RollNumberObj drawn from a strip
 * sprite, plus a hyphen roller when showEmpty is set. Disp formats the value like NumberString,
 * and DispUnit hands each digit to its column's roller as an index, so a change scrolls instead of
 * swapping sprites. StartBlinking makes the digits jitter sideways for a stretch, then hold still,
 * in repeating cycles. StopBlinking ends that and sets the inherited alpha to 0. The number setter
 * logs each change through Debug.Log.
 */
using UnityEngine;
using System.Collections;

public class RollNumberString : CommonBase
{
	/* アスペクト比調整用 */
    private float valWidth = 0;
    private float valHeight = 0;

	/* 描画用 */
    private ArrayList numberList = null;
    private int valColumn = 10;

	// 数値
    private long valValue = 1234567890;

	// 描画位置
    private Rect rectFrame = new Rect(0, 0, 100, 50);
	private Rect rectTmp = new Rect(0, 0, 0, 0);

	// "-"を表示する
	private bool flgShowEmpty = false;

	// "0"埋めするかどうか
	public bool paddingForZero = true;

	// 点滅
	private float valCurrentBlinkingDelta = -0.033f;
	/// <summary>
	/// The jitter state is one set of fields for the whole string and advances once per DispUnit
	/// call, so each column in a frame sees a different offset.
	/// </summary>
	private float valBlinkingValue = 0f;

	// 点滅フラグ
	private bool isBlinking = false;

	private float offsetX = 0;
	private float staticTime = 0;
	private int effectCount = 0;

    /// <summary>
    /// Handed to every roller on each DispUnit, so a change takes effect on the next frame.
    /// </summary>
    public float animeFinenessForScroll = 0;

/* コンストラクタ */
    // コンストラクタ
    public RollNumberString(string key, int column, float width, float height, Rect rect, bool showEmpty = false)
    {
        SetPattern(key, column, width, height, rect, showEmpty);
    }

/* 内部メソッド */
    // 描画パターンの設定
    public void SetPattern(string key, int column, float width, float height, Rect rect, bool showEmpty = false)
    {
        // 数字マス分ループ
        numberList = new ArrayList();
        valWidth = width;
        valHeight = height;
        rectFrame = rect;
        valColumn = column;
        flgShowEmpty = showEmpty;

        for (int i = 0; i < valColumn; i++)
        {
            // 0～9までの数字
            ArrayList list = new ArrayList();

			// DispUnit indexes this list with the ROLL_NUM_TYPE value cast to int, so the digit
			// roller must be added first and the hyphen second.
			RollNumberObj rNum = new RollNumberObj();
			rNum.sprBody = new Sprite( ResList_Common.Path_RollNumber_Base + key + "roll" );
            list.Add(rNum);

			// 空
            if(showEmpty){
            	RollNumberObj rNum2 = new RollNumberObj();
				rNum2.sprBody = new Sprite( ResList_Common.Path_RollNumber_Base + key + "hyphen" );
				list.Add(rNum2);
			}

			// 桁ごとのデータを列に追加
            numberList.Add(list);
        }
    }

/* 外部メソッド */
    // 描画
    public void Disp()
    {
		// 数値を文字列に変換
    	string format = "{0:D" + valColumn + "}";
    	string str = paddingForZero ? string.Format(format, valValue) : valValue.ToString();
		for (int i = 0; i < str.Length; i++)
        {
            // With showEmpty set, a negative value draws the hyphen roller in every position.
            int num = ( valValue < 0 && flgShowEmpty ) ? 10 : int.Parse(str.Substring(i, 1));
            DispUnit(i, valColumn, num);
        }
        // 初期化モードを解除
        ResetInit();
    }

    public void StartBlinking()
    {
        isBlinking = true;
    }

    public void StopBlinking()
    {
        isBlinking = false;
        alphaColor = 0f;
    }

    // ピンポイントチェック
    public void DispUnit(int location, int column, int number)
    {
    	// エラーチェック
    	if(!flgShowEmpty && ( location < 0 || location > column-1 || number < 0 || number > 9 ))
    		return;
    	if(flgShowEmpty && ( location < 0 || location > column-1 || number < 0 || number > 10 ))
    		return;

		// 列を特定
        float posX = rectFrame.width / (column + 1) * (location);

        ArrayList work = numberList[location] as ArrayList;

        // 空はROLL_NUM_TYPE.HYPHENで指定
		ROLL_NUM_TYPE type = flgShowEmpty && number == 10 ? ROLL_NUM_TYPE.HYPHEN : ROLL_NUM_TYPE.FIGURE;
		RollNumberObj rNum = work[(int)type] as RollNumberObj;

        rectTmp.x = rectFrame.x + posX;
        rectTmp.y = rectFrame.y;
        switch (type)
        {
        case ROLL_NUM_TYPE.FIGURE:
            rectTmp.width = valWidth;
            rectTmp.height = valHeight;
			// Only digit rollers receive an index; the hyphen roller keeps its initial one.
			rNum.index = number;
        break;
        case ROLL_NUM_TYPE.HYPHEN:
            rectTmp.width = valWidth;
            rectTmp.height = valHeight;
        break;
        }

		rNum.offsetPosX = offsetPosX;
		rNum.offsetPosY = offsetPosY;
		rNum.animeFineness = animeFineness;
		rNum.animeFinenessForAlpha = animeFinenessForAlpha;

        if (isBlinking)
        {
            // The offset first drifts down by 0.033 per call. It bounces at -3 and 3 and then
            // moves in exact 0.25 steps, 12 steps from -3 to 0, and each exact pass through 0
            // counts once.
            offsetX += valCurrentBlinkingDelta;
            if (offsetX == 0){
            	effectCount++;
            }
            if (offsetX < -3)
            {
                offsetX = -3;
                valCurrentBlinkingDelta = 0.25f;
            }
            if (offsetX > 3)
            {
                offsetX = 3;
                valCurrentBlinkingDelta = -0.25f;
            }
            // While fewer than 18 passes are counted the digit is drawn shifted. After that it
            // draws unshifted while the counter keeps rising, and once it passes 40 it restarts at
            // 0.
            if( effectCount < 18 ) {
				rNum.rect = new Rect( rectTmp.x + offsetX, rectTmp.y, rectTmp.width, rectTmp.height );
			}else{
				rNum.rect = rectTmp;
				if(effectCount > 40){
					effectCount = 0;
	            }
            }

        } else {
			rNum.rect = rectTmp;
        }

		rNum.depth = depth;

		rNum.animeFinenessForScroll = animeFinenessForScroll;

        rNum.Disp();
    }

/* プロパティ */
	// 数値
	public long number
	{
		get { return valValue; }
		set
		{
			if (valValue != value) {
				// Logs only when the value actually changes.
				Debug.Log("RollNumberString - number:" + value);
			}
			valValue = value;
		}
	}

}
