/*
 * Draws one help page: a body image centred in the card's frame, a title image just above the
 * body, and a wrapped message text. Each sprite is created on first use and then repositioned and
 * redrawn on every Disp. HelpList sets rect, index, offsets and animation values before each Disp.
 * The body is drawn first, because the title and message positions are read from sprBody.rect.
 * Disp then registers touches over the whole frame under the card's index.
 */
using UnityEngine;

// ヘルプ
public class HelpCard : CommonBase
{
	/// <summary>
	/// rectFrame comes from the rect property. rectBody and rectTitle carry only the sizes passed
	/// to the constructor, with x and y at 0.
	/// </summary>
	private	Rect		rectFrame = new Rect(0, 0, 0, 0); 
	private	Rect		rectTitle = new Rect(0, 0, 0, 0); 
	private	Rect		rectBody = new Rect(0, 0, 0, 0); 
	private Vector2		vecCenter = new Vector2(0, 0);
	private	CallBackFunc	delegateExecuteFunc;
	private	int			valIndex;
		
	private Sprite		sprTitle;
	private Sprite		sprBody;
	private Sprite		sprMessage;

	private GUIStyle			styleText;
	
	public	string			resNameMain;
	public	string			resNameTitle;
	public	string			message;
	
	private float			ratioWidth;
	private float			ratioHeight;

    public HelpCard(string _resNameMain, Rect _rectMain, string _resNameTitle, Rect _rectTitle, string _message)
    {
    	resNameMain  = _resNameMain;
    	resNameTitle = _resNameTitle;
    	rectBody   = _rectMain;
    	rectTitle  = _rectTitle;
    	message = _message;
    	
    	// styleText has no initializer, so this branch always runs in the constructor. It gives
    	// dark grey, top-left, word-wrapped text in Global.fontForGuide.
    	if( styleText == null ) {
    		styleText = new GUIStyle();
    		GUIStyleState styleState = new GUIStyleState();
    		styleState.textColor = new Color(0.2f, 0.2f, 0.2f, 1);
    		styleText.normal = styleState;
    		styleText.alignment = TextAnchor.UpperLeft;
    		styleText.wordWrap = true;
    		
    		styleText.font = Global.fontForGuide;
    	}
    	// The ratios are captured once, when the card is constructed.
    	ratioWidth  = Global.GetWidthOfScreenRatio(true);
    	ratioHeight = Global.GetHeightOfScreenRatio(true);
    }

	// 表示
	public void Disp()
	{
		// The centre is recomputed every call, so a new rect takes effect at once.
		vecCenter = new Vector2(rectFrame.x + rectFrame.width / 2, rectFrame.y + rectFrame.height / 2);
		
		// The body must run first, because DispTitle and DispMessage read sprBody.rect.
		DispBody();
		DispTitle();
		DispMessage();
		
		UpdatePush(rectFrame, valIndex);
		
		ResetInit();
	}

	
	// タイトル表示
	private void DispTitle()
	{
		if (sprTitle == null) {
			sprTitle = new Sprite( resNameTitle );
			sprTitle.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			// Early-finish values are copied only when the sprite is created. Fineness values are
			// copied on every call, so the list's changed value during a drag reaches the sprite.
			sprTitle.scaleFromDepth = true;
 			sprTitle.animeEarlyFinishForPos = animeEarlyFinishForPos;
	    	sprTitle.animeEarlyFinishForScale = animeEarlyFinishForScale;
	    	sprTitle.animeEarlyFinishForAlpha = animeEarlyFinishForAlpha;
		}
		
		if( sprTitle != null ) {
		    float posy   = 10f * ratioHeight; 
	    	sprTitle.animeFineness = animeFineness;
	    	sprTitle.animeFinenessForAlpha = animeFinenessForAlpha;
	    	sprTitle.animeFinenessForScale = animeFinenessForScale;
		    // The title is centred on the card with its bottom 10 scaled pixels above the body's
		    // top. With a body at y 200 and a title height of 60 at ratio 1: 200 - 60 - 10 = 130.
		    sprTitle.rect = new Rect(vecCenter.x - rectTitle.width / 2, sprBody.rect.y - rectTitle.height - posy, rectTitle.width, rectTitle.height);
	    	// All three sprites get the same offsets, so they move together with the list.
	    	sprTitle.offsetPosX = offsetPosX;
	    	sprTitle.offsetPosY = offsetPosY;
       		sprTitle.scaleWidth = 1f;
       		sprTitle.scaleHeight = 1f;
			sprTitle.scaleMode = ScaleMode.StretchToFill;
        	sprTitle.selectLocked = selectLocked;
            sprTitle.Disp();
        }
    }
    
	
	// 本文テクスチャ表示
	private void DispBody()
	{
		if (sprBody == null) {
			sprBody = new Sprite( resNameMain );
			sprBody.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprBody.scaleFromDepth = true;
 			sprBody.animeEarlyFinishForPos = animeEarlyFinishForPos;
	    	sprBody.animeEarlyFinishForScale = animeEarlyFinishForScale;
	    	sprBody.animeEarlyFinishForAlpha = animeEarlyFinishForAlpha;
		}
		if (sprBody != null) {
	    	sprBody.animeFineness = animeFineness;
	    	sprBody.animeFinenessForAlpha = animeFinenessForAlpha;
	    	sprBody.animeFinenessForScale = animeFinenessForScale;
		    // The body is centred on vecCenter at its given size.
		    sprBody.rect = new Rect(vecCenter.x - rectBody.width / 2, vecCenter.y - rectBody.height / 2, rectBody.width, rectBody.height);
	    	sprBody.offsetPosX = offsetPosX;
	    	sprBody.offsetPosY = offsetPosY;
       		sprBody.scaleWidth = 1f;
       		sprBody.scaleHeight = 1f;
			sprBody.scaleMode = ScaleMode.StretchToFill;
        	sprBody.selectLocked = selectLocked;
            sprBody.Disp();
        }
    }
    
	
	// 本文表示
	private void DispMessage()
	{
		if (sprMessage == null) {
			// A sprite with no resource, used only to draw text.
			sprMessage 					= new Sprite(null);
			sprMessage.text				= message;
			sprMessage.textStyle		= styleText;
			sprMessage.depth = (long)GL_DEPTH_LAYER_TYPE.MAIN;
			sprMessage.scaleFromDepth = true;
			sprMessage.scaleMode 		= ScaleMode.StretchToFill;
			sprMessage.scaleWidthForText  = ratioWidth;
			sprMessage.scaleHeightForText = ratioHeight;
			
		    // This rectangle is computed only once; afterwards the text moves only through
		    // offsets. The width is the frame width / (ratio × 1.05): a 480-wide frame at ratio 1
		    // gives about 457, centred on the frame.
		    float w    = rectFrame.width / (ratioWidth * 1.05f);
		    float offX = w / 2;
		    
		    // This is frame height × (1 - ratioHeight). At ratio 1 it is 0, so the text's top is
		    // frame.y plus the body height.
		    float height   = rectFrame.height - rectFrame.height * ratioHeight;
		    float x        = rectFrame.x + rectFrame.width / 2;
			sprMessage.rect = new Rect(x - offX, rectFrame.y + sprBody.rect.height - 0f * ratioHeight - height / 2, w, rectFrame.height);
		}
		if (sprMessage != null) {
	    	sprMessage.animeFineness = animeFineness;
	    	sprMessage.animeFinenessForAlpha = animeFinenessForAlpha;
	    	sprMessage.offsetPosX = offsetPosX;
	    	sprMessage.offsetPosY = offsetPosY;
        	sprMessage.selectLocked = selectLocked;
            sprMessage.Disp();
        }
    }


	// 移動中かどうかを取得
	public bool	IsMoving()
	{
		// Only valid after the first Disp, which creates sprBody.
		return sprBody.IsAnimeForPos();
	}
    

//--------------------------プロパティ----------------------------

    // 押されたとき用のデリゲートを指定する
    public CallBackFunc executeCallBackFunc
    {
        get { return delegateExecuteFunc; }
        set { delegateExecuteFunc = value; }
    }

	// 表示位置
    public Rect rect
    {
        get { return rectFrame; }
        set { rectFrame = value; }
    }
    
    // 位置・番号
    public int index
    {
        get { return valIndex; }
        set { valIndex = value; }
    }
    
}
