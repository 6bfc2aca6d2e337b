using UnityEngine;
using System.Collections;

/// <summary>
/// Horizontal ticker: messages are laid out in a row and scroll left, and each one that leaves the
/// area is moved behind another so the row loops.
/// </summary>
public class MessageRoll : CommonBase {
	
	
	//==================================================
	//変数定義
	//==================================================
	public Rect rect = new Rect(0,0,0,0);
	
	ArrayList arrayList;
	
	float valOfsX;
	float valSizeSpace;
	float valSpeed;
	
	//フォント
	GUIStyle styleText;
	
	float ratioWidth;
	float ratioHeight;
	//==================================================
	//メソッド
	//==================================================

	
	//----------------------------------------
	//初期化
	//----------------------------------------
	public MessageRoll(Rect _rect, float sizeSpace, float speed) {
		//背景
		rect = _rect;
		
		valSizeSpace = sizeSpace;
		valSpeed = speed;
		
		//テキスト表示
		arrayList = new ArrayList();
		
		//フォント
		styleText = new GUIStyle();
		GUIStyleState fontStyleState = new GUIStyleState();
		// Integer division makes each channel 0, giving opaque black text.
		fontStyleState.textColor = new Color(0/255, 0/255, 0/255, 1);
		styleText.normal = fontStyleState;
		styleText.alignment = TextAnchor.MiddleLeft;
		
		// フォント情報が入ったパスを指定
		if (Global.fontForGuide != null) {
			styleText.font = Global.fontForGuide;
		}else {
			// Size 12 is only a fallback when no guide font is loaded; with the font set, the
			// style's own size is used.
			styleText.fontSize = 12;
		}


		ratioWidth = Global.GetWidthOfScreenRatio(true);
		ratioHeight = Global.GetHeightOfScreenRatio(true);
	}
	
	

	/// <summary>
	/// Appends a message after the previous ones; the sprite rect starts at the right edge and its
	/// horizontal place comes only from the running offset.
	/// </summary>
	public void Add(float sizeWidth, float sizeHeight, string _text) {
		//表示メッセージ
		Sprite sprite = new Sprite(null);//ダミー
		
		sprite.rect = new Rect(rect.x + rect.width, rect.y, 
								sizeWidth*2, sizeHeight*2);
		sprite.offsetPosX = valOfsX;
		// The id equals the list position, which Calc uses to find the sprite before it when
		// wrapping.
		sprite.id = arrayList.Count;
		
		sprite.text = _text;
		sprite.textStyle = styleText;
		sprite.scaleMode = ScaleMode.ScaleToFit;
		
		sprite.scaleWidthForText = ratioWidth;
		sprite.scaleHeightForText = ratioHeight;
		
		arrayList.Add(sprite);
		
		//オフセット加算
		valOfsX += sizeWidth + valSizeSpace;
	}
	
	
	//----------------------------------------
	//再計算
	//----------------------------------------
	public void Calc() {



		// Call once per frame; movement uses deltaTime so speed is in pixels per second.
		foreach (Sprite sprite in arrayList) {
			sprite.offsetPosX -= Time.deltaTime*valSpeed;
			
			// A sprite wraps once it has moved the full area width plus half its rect width to the
			// left.
			if(sprite.offsetPosX <= -(rect.width + sprite.rect.width/2)) {
				
				int idNext = sprite.id + arrayList.Count - 1;

				// The first sprite wraps to the last index, so the list behaves as a ring.
				idNext = idNext % arrayList.Count;
				
				Sprite spriteNext = (Sprite)arrayList[idNext];
				
				// Placed behind the one before it in the ring, the last of the row, using half
				// that sprite's rect width plus the spacing.
				sprite.offsetPosX = spriteNext.offsetPosX + spriteNext.rect.width/2 + valSizeSpace;
			}
			
		}
	}

	
	//----------------------------------------
	//描画
	//----------------------------------------
	public void Disp() {
		//表示
		foreach (Sprite sprite in arrayList) {
			sprite.Disp();
		}
	}

} //[Class]
