/*
 * Draws an integer as a row of digit sprites. SetPattern gives each column its own list of ten
 * digit sprites indexed 0 to 9, plus an eleventh hyphen sprite at index 10 when showEmpty is set.
 * Disp turns the value into a string, zero-padded to the column count by default, and calls
 * DispUnit once per character. DispUnit picks that column's sprite, positions it and copies the
 * inherited CommonBase drawing state onto it before drawing.
 */
using UnityEngine;
using System.Collections;

public class NumberString : CommonBase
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

/* コンストラクタ */
    // コンストラクタ
    public NumberString(string key, int column, float width, float height, Rect rect, bool showEmpty = false)
    {
        // Any earlier sprite lists are replaced, so calling SetPattern again rebuilds every
        // column.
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

        // Each column owns separate sprites, so the same digit in two columns never shares one
        // rect.
        for (int i = 0; i < valColumn; i++)
        {
            // 0～9までの数字
            ArrayList list = new ArrayList();
            for (int j = 0; j <= 9; j++)
            {
                string path = ResList_Common.Path_NumberString_Base + key + j;
                Sprite ns = new Sprite(path);
                ns.scaleMode = ScaleMode.StretchToFill;
                list.Add(ns);
            }

			// 空
            if(showEmpty){
				string path = ResList_Common.Path_NumberString_Base + key + "hyphen";
				Sprite ns = new Sprite(path);
				ns.scaleMode = ScaleMode.StretchToFill;
				list.Add(ns);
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
    	// The D format pads with leading zeros to the column count, e.g. 42 with 5 columns gives
    	// "00042". A longer value gives more characters than columns, and DispUnit rejects the
    	// extra positions.
    	string str = paddingForZero ? string.Format(format, valValue) : valValue.ToString();
		for (int i = 0; i < str.Length; i++)
        {
            // With showEmpty set, a negative value draws the hyphen (index 10) in every position
            // instead of parsing characters.
            int num = ( valValue < 0 && flgShowEmpty ) ? 10 : int.Parse(str.Substring(i, 1));
            DispUnit(i, valColumn, num);
        }
        // 初期化モードを解除
        ResetInit();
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
        rectTmp.x = rectFrame.x + posX;
        rectTmp.y = rectFrame.y;
        rectTmp.width = valWidth;
        rectTmp.height = valHeight;
		// rectTmp is a reused struct, and assigning it to sp.rect hands the sprite its own copy.
		Sprite sp = work[number] as Sprite;
			sp.offsetPosX = offsetPosX;
			sp.offsetPosY = offsetPosY;
			sp.animeFineness = animeFineness;
			sp.animeFinenessForAlpha = animeFinenessForAlpha;
			sp.alphaColor = alphaColor;

        sp.rect = rectTmp;
		sp.depth = depth;

        sp.Disp();
    }

/* プロパティ */
	// 数値
	public long number
	{
		get { return valValue; }
		set { valValue = value; }
	}

}
