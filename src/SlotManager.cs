/*
 * Drives a reel-style slot display that is redrawn on every GUI pass. SlotManager owns several
 * SlotLine reels and a row of coin-lamp buttons, and each SlotLine owns SlotObj entries: entry 0
 * is a scrolling spin image and the rest are weighted result symbols. Each SlotManager.Disp call
 * draws every reel and then advances a state machine. That machine starts all reels when a coin is
 * available, schedules staggered stops, and compares the reels once the last one stops. Reels
 * choose results through GetNextPattern, which reads and writes selectLastPattern and
 * forcedSlotPattern on the manager, so a non-zero forced pattern makes every reel return the same
 * symbol.
 */
using UnityEngine;
using System.Collections;

/*
 * スロットの進行に沿って表示する絵柄を制御するクラスです。
 * オブジェクト(CommonObject)ではありませんので、
 * OnGUI中に対象のクラスを呼び出す必要があります。
 */
public class SlotObj : CommonBase
{
	/// <summary>
	/// Position in the owning SlotLine's list; only index 0, the spin image, scrolls in Disp.
	/// </summary>
	public int index;
	public Sprite sprBody = null;
	public float ratio = 0;
	public float ratioEx = 0;
	/// <summary>
	/// Vertical texture offset of the spin image, wrapped by valScrollVMax in Disp.
	/// </summary>
	private float valScrollV = 0;
	private float valScrollVMax = 0.5f;
	/// <summary>
	/// Scroll speed in texture units per second; it grows by valAddOfsAdd on each Disp up to
	/// valAddOfsMax, and Reset drops it to zero so each spin starts slow.
	/// </summary>
	private float valAddOfs = 0;
	private float valAddOfsAdd = 0.1f;
	private float valAddOfsMax = 3f;

	/* コンストラクタ */
	public SlotObj(){}

	/* 表示開始時の更新処理 */
	public void Reset()
	{
		valAddOfs = 0f;
	}

	/* 表示 */
	public void Disp()
	{
		if (index == 0)
		{
			// Shows a window half the texture tall, starting at valScrollV, so advancing the
			// offset moves the image.
			sprBody.rectCoords = new Rect(0, valScrollV, 1, valScrollVMax);

			if (valAddOfs < valAddOfsMax)
				valAddOfs += valAddOfsAdd;

			// Movement is speed times frame time, capped at one window height.
			float sp = Time.deltaTime * valAddOfs;
			if (sp > valScrollVMax)	sp = valScrollVMax;

			valScrollV += sp;
			// Wraps by whole windows: 0.6 gives Round(1.2) = 1, so 0.6 - 0.5 = 0.1.
			if (valScrollV >= valScrollVMax)
				valScrollV = valScrollV - Mathf.Round(valScrollV / valScrollVMax) * valScrollVMax;
		}

		sprBody.offsetPosX = offsetPosX;
		sprBody.offsetPosY = offsetPosY;
		sprBody.Disp();
	}
}

/*
 * スロット回り管理クラス
 */
public class SlotLine : CommonBase
{
	/// <summary>
	/// state is 0 when the reel starts and 1 when it stops.
	/// </summary>
	public delegate void CallBackFunc(int index, int state);

	public int index = 0;
	public SlotManager slotManager = null;
	public CallBackFunc delegateSlotStartStopCallBackFunc = null;

	// インスタンス
	private ArrayList arrayList = new ArrayList();
	/// <summary>
	/// Default rect for symbols added through the three-argument Add.
	/// </summary>
	private Rect rectPattern = new Rect(0, 0, 0, 0);
	private Sprite sprFrame = null;
	private SlotObj slotCurrentObj = null;

	// 変数
	private int valCurrentIndex = -1;
	/// <summary>
	/// Remaining stop delay, counted down in Disp at 10 units per second, so a wait of 60 lasts 6
	/// seconds.
	/// </summary>
	private float valWait = 0;
	private bool flgStart = false;

	/* コンストラクタ */
	public SlotLine(Rect _rectFrame, Rect _rectPattern)
	{
		rectPattern = _rectPattern;

		sprFrame = new Sprite("Texture/MainGame/03mainslo_waku");
		sprFrame.rect = _rectFrame;

		// The spin image is added first so it takes index 0 with zero weights, which
		// GetNextPattern skips.
		Add("Texture/MainGame/03mainslo_round_255", 0f, 0f);
	}

	/* 絵柄を追加するメソッド */
	public void Add(string resName, float ratio, float ratioEx)
	{
		SlotObj slot = new SlotObj();

		// Index equals list position, so symbols are numbered in the order they are added,
		// starting at 1 after the spin image.
		slot.index = this.arrayList.Count;
		slot.sprBody = new Sprite(resName);
		slot.sprBody.rect = rectPattern;
		slot.ratio = ratio;
		slot.ratioEx = ratioEx;

		arrayList.Add(slot);
	}

	/// <summary>
	/// Same as the other Add, but uses the given rect in place of rectPattern.
	/// </summary>
	public void Add(string resName, Rect rect, float ratio, float ratioEx)
	{
		SlotObj slot = new SlotObj();
		slot.index = this.arrayList.Count;
		slot.sprBody = new Sprite(resName);
		slot.sprBody.rect = rect;
		slot.ratio = ratio;
		slot.ratioEx = ratioEx;

		this.arrayList.Add(slot);
	}

	/* 表示 */
	public void Disp()
	{
		/* 枠表示 */
		sprFrame.offsetPosX = this.offsetPosX;
		sprFrame.offsetPosY = this.offsetPosY;
		sprFrame.Disp();

		/* 初回更新 */
		if (slotCurrentObj == null)
		{
			/* 絵柄更新 */
			this.selectPattern = GetNextPattern();
		}

		/* 絵柄表示 */
		if (slotCurrentObj != null)
		{
			slotCurrentObj.offsetPosX = this.offsetPosX;
			slotCurrentObj.offsetPosY = this.offsetPosY;
			slotCurrentObj.Disp();
		}

		/* スロット停止待ち処理 */
		if (!Global.IsScrambleModeStaging() && valWait > 0f)
		{
			// 0.01 * 1000 means 10 units per second; the countdown pauses while
			// IsScrambleModeStaging is true.
			valWait -= 0.01f * 1000 * Time.deltaTime;

			if (valWait <= 0)
			{
				// Set to exactly 0 because IsRotating tests valWait == 0f.
				valWait = 0;

				/* 絵柄更新 */
				this.selectPattern = GetNextPattern();

				if (delegateSlotStartStopCallBackFunc != null)
					delegateSlotStartStopCallBackFunc(index, 1); // スロット停止通知
			}
		}
	}

	/// <summary>
	/// Weighted draw: ratioTarget falls between 0 and 100, and each symbol covers the span from the
	/// running total before its weight to the total after it. With weights 30, 50 and 20 and a
	/// target of 65, symbol 2 is picked because 30 &lt; 65 &lt;= 80.
	/// </summary>
	public int GetNextPattern()
	{
		float ratioTotalBack = 0f; // 確率算出用
		float ratioTotal = 0f; // 確率算出用
		float ratioTarget = Random.value * 100f;

		int index = 1;

		/* BONUS強制処理 */
		if(this.index == 0 ){
			// Only the first reel resets selectLastPattern. In scramble mode with no reach slot,
			// it also draws a forced pattern from the ratioEx weights, and every reel then returns
			// that pattern.
			this.slotManager.selectLastPattern = 0;

			if(Global.IsScrambleMode()&&  Global.reachSlot == GL_SLOT_ITEM_TYPE.NONE){
				ratioTotal = 0f;

				foreach(SlotObj slot in arrayList){
					if(slot.index == 0 ) continue;
					ratioTotal += slot.ratioEx;
					Debug.Log ("GetNextPattern - No:" + this.index + " ratioEx:" + slot.ratioEx +" ratioTarget:"+ratioTarget+" ratioTotalBack:"+ratioTotalBack+" ratioTotal:"+ratioTotal);

					if( ratioTotalBack < ratioTarget && ratioTotal >= ratioTarget)
					{
						this.slotManager.selectLastPattern = index;
						this.slotManager.forcedSlotPattern = this.slotManager.selectLastPattern;

						Debug.Log("*** ScrableMode Bonus <" + this.slotManager.forcedSlotPattern + "> ***");
						break;
					}
					index++;
					ratioTotalBack = ratioTotal;
				}
			}

		}


		// A forced pattern overrides the normal draw for every reel until SlotManager clears it.
		if (this.slotManager.forcedSlotPattern != 0)
			return this.slotManager.forcedSlotPattern;

		/* ボーナス以外を返す処理 */
		index = 1;
		ratioTotal = 0f;
		foreach(SlotObj slot in arrayList)
		{
			// The spinning image is skipped; a symbol with ratio 0 keeps its number but is never picked.
			if( slot.index == 0 )
				continue;
	
			ratioTotal += slot.ratio;
			Debug.Log ("GetNextPattern - No:" + this.index + " ratio:" + slot.ratio +" ratioTarget:"+ratioTarget+" ratioTotalBack:"+ratioTotalBack+" ratioTotal:"+ratioTotal);
			if( ratioTotalBack < ratioTarget && ratioTotal >= ratioTarget ){
				this.slotManager.selectLastPattern = index;
				if(this.slotManager.selectLastPattern >= this.arrayList.Count){
					this.slotManager.selectLastPattern -= this.arrayList.Count;
					this.slotManager.selectLastPattern++;
				}

				return this.slotManager.selectLastPattern;
			}

			index++;
			ratioTotalBack = ratioTotal;
		}

		// 当選していない場合は、現在位置から確率ｘ乱数分移動した値を設定
		int arrayIndex = (this.slotManager.selectLastPattern + (int)(Random.value * (arrayList.Count-1)))%arrayList.Count+1;
		if (arrayIndex >= this.arrayList.Count){
			arrayIndex -= this.arrayList.Count;
			arrayIndex++;
		}
		return arrayIndex;
	}

	/* スロット開始処理 */
	public void Start()
	{
		// Shows the spin image, and the setter resets its speed.
		selectPattern = 0;
		flgStart = true;

		if (delegateSlotStartStopCallBackFunc != null)
			delegateSlotStartStopCallBackFunc(index, 0); // スロット開始通知
	}

	/* スロット停止処理 */
	public void Stop(float wait)
	{
		// The reel keeps spinning until Disp counts this wait down and selects the final pattern.
		valWait = wait;
		flgStart = false;
	}

	/* スロット回転中か */
	public bool IsRotating()
	{
		// A reel counts as rotating while it is started or while a stop wait remains.
		if (valWait == 0f && !flgStart)
			return false;
		return true;
	}

	public int selectPattern
	{
		set
		{
			valCurrentIndex = value;
			// The value must be a valid list index, because the ArrayList indexer throws
			// otherwise.
			slotCurrentObj = arrayList[valCurrentIndex] as SlotObj;
			if (valCurrentIndex == 0)
				slotCurrentObj.Reset();
		}
		get
		{
			return valCurrentIndex;
		}
	}
}

/*
 * スロット回り管理クラス
 */
public class SlotManager : CommonBase
{
	/// <summary>
	/// AddForButton copies this delegate into each button, so it must be set before that call.
	/// </summary>
	public CallBackFunc delegatePushedForStopButton = null;	// プッシュされた時呼び出されるメソッドのアドレスを格納する変数
	/// <summary>
	/// Receives the CheckSlotAligned result; when it is set, the coin is not taken here.
	/// </summary>
	public CallBackFunc delegateSlotAligned = null;

	// インスタンス
	private ArrayList arrayButtons = new ArrayList();
	private ArrayList arrayList = new ArrayList();
    public Rect rect = new Rect(0, 0, 0, 0);

	// 変数
	private float valWait = 0;
	private int valCoin = 0;
	private int valCoinMax = 4;
	private bool flgStart = false;
	private bool flgStop = false;
	private float valBlink = 0;
	private float valBlinkMax = 15;
	private bool flgBlink = false;
	private ArrayList arrayDebugButton = null;

	// パブリック
	public int selectLastPattern = 0;
	/// <summary>
	/// A non-zero value forces every reel's pattern; it is cleared after a round whose result
	/// matches it.
	/// </summary>
	public int forcedSlotPattern = 0;

	/* コンストラクタ */
	public SlotManager(){}

	/* 子ボード追加 */
	public void Add(SlotLine slotLine)
	{
		// Sets the index and the back-reference that GetNextPattern dereferences.
		slotLine.index = arrayList.Count;
		slotLine.slotManager = this;
		arrayList.Add(slotLine);
	}

	/* Buttons追加 */
	public void AddForButton(int max)
	{
		float screenWidth = Global.GetWidthOfScreenRatio();
		float screenHeight = Global.GetHeightOfScreenRatio();
		float btnWidth = 24f * screenWidth;
		float btnHeight = 24f * screenHeight;
		// Spaces the buttons evenly: width 300 with max 3 gives an offset of 75 and centers at 75,
		// 150 and 225, each aligned to the bottom of rect.
		float offset = rect.width / (max + 1);

		for (int i=0; i<max; i++)
		{
	        CustomButton button = new CustomButton(new Rect(offset * (i+1) - (btnWidth / 2) + this.rect.x, this.rect.y + this.rect.height - btnHeight, btnWidth, btnHeight));
	        string na = "Texture/MainGame/03mainslo_count_n";
	        string f  = "Texture/MainGame/03mainslo_count_f";
	        button.LoadRes(na,f, f, f);
			// The index equals the button's position, which UpdateForCoinLamp compares with
			// valCoin.
			button.index = arrayButtons.Count;
			button.pushedCallBackFunc = this.delegatePushedForStopButton;
			arrayButtons.Add(button);
		}
	}

	/* 倍率設定 */
	public void SetDefinition(int index, int addCoin = 1)
	{
		Debug.Log(">>> Forced Plot Pattern : All " + index);

		forcedSlotPattern = index;
		AddCoin(addCoin);
	}

	/* 表示 */
	public void Disp()
	{
		bool flgRotating = false;

		// Debug builds only; six buttons are created once and then reused.
		if (UnityEngine.Debug.isDebugBuild)
		{
			if (arrayDebugButton == null)
			{
				float screenWidth = Global.GetWidthOfScreenRatio();
				float screenHeight = Global.GetHeightOfScreenRatio();
				float width = 40f * screenWidth;
				float height = 40f * screenHeight;
				float offsetX = 160f * screenWidth;
				arrayDebugButton = new ArrayList();
				for (int i=0; i<6; i++)
				{
					Sprite sprite = new Sprite("Texture/MainGame/03mainslo_count_f");
					sprite.rect = new Rect(offsetX + width*i, 0, width, height);
					sprite.scaleMode = ScaleMode.StretchToFill;
					sprite.pushedCallBackFunc = new CallBackFunc(index => SetDefinition(index));
					arrayDebugButton.Add(sprite);
				}
			}

			if (arrayDebugButton != null)
			{
				int cnt = 1;
				foreach (Sprite sprite in arrayDebugButton)
				{
					sprite.Disp();
					// Each sprite's callback forwards the number it receives to SetDefinition;
					// UpdatePush is given 1 to 6 in order.
					sprite.UpdatePush(sprite.rect, cnt);
					cnt ++;
				}
			}
		}

		/* 絵柄表示 */
		foreach(SlotLine slot in arrayList)
		{
			slot.offsetPosX = this.rect.x;
			slot.offsetPosY = this.rect.y;
			slot.Disp();

			// flgRotating is gathered before the state logic runs, so a Start made below is seen
			// only on a later Disp.
			if (slot.IsRotating())
				flgRotating = true;
		}

		/* 点滅同期 */
		UpdateForBlink();
		UpdateForCoinLamp();

		/* ストップボタン表示 */
		foreach(CustomButton customButton in arrayButtons)
		{
			customButton.Disp();
		}
		
		/* スロット待ち中 */
		if (valWait <= 0)
		{
			valWait = 0f;
		} else {
			// The countdown pauses during staging or an event.
			if (!Global.IsScrambleModeStaging() && !Global.runningForEvent)
            {
				valWait -= 10f * Time.deltaTime;
		     }
		 }
		
		/* スロット時の状態管理 */
		if (!Global.IsScrambleModeStaging() && !Global.runningForEvent && valWait == 0f)
		{
			// Starting needs a coin, all reels idle and no pending stop check.
			if (!flgStart && IsCoin() && !flgRotating && !flgStop)
			{
				/* 開始処理 */
				foreach(SlotLine slot in arrayList)
				{
					slot.Start();
				}
				flgStart = true;
				
				Debug.Log("Start.");
			}

			// Fires on the Disp after Start and schedules stops at once: the first reel waits 60
			// (6 seconds), and each following reel waits 10 to 30 more.
			if (flgStart && flgRotating)
			{
				/* 停止処理 */
				float wait = 60f;	// 待ち時間
				foreach(SlotLine slot in arrayList)
				{
					slot.Stop(wait);
					wait += 10f + Random.value * 20f;
				}

				flgStart = false;
				flgStop = true;

				Debug.Log("Stop!");
			}

			if (flgStop && !flgRotating)
			{
				// すべてのリールが停止したら
				Debug.Log("Stopped....");

				valWait = 50;
				flgStop = false;

				// 絵柄が一致しているかどうかを確認する
				int result = CheckSlotAligned();
				// The forced pattern is cleared only when the round actually produced it.
				if (result == this.forcedSlotPattern)
					this.forcedSlotPattern = 0;
				
				
				if (delegateSlotAligned != null) // 委譲先は規定のデリゲートがある場合はデリゲートを呼び出す
				{
					delegateSlotAligned(result); // 委譲先を呼び出す
				}else{
					DelCoin(); // 外部に委譲していない場合はここでコインを１へらす
				}
			}
		}
	}

	/* スロットが一致したかの判定 */
	public int CheckSlotAligned()
	{
		// Returns the pattern shared by all reels, or 0 on any mismatch; an empty list also gives
		// 0.
		int index = 0;
		int cnt = 0;
		foreach(SlotLine slot in arrayList)
		{
			if (cnt++ == 0)
			{
				index = slot.selectPattern;
				continue;
			}

			if (index != slot.selectPattern)
			{
				index = 0;
				break;
			}
		}
		return index;
	}

	/* 点滅更新 */
	public void UpdateForBlink()
	{
		// Counts 15 down at 10 per second, toggling flgBlink about every 1.5 seconds.
		if (valBlink <= 0)
		{
			valBlink = valBlinkMax;
			flgBlink = (flgBlink) ? false : true;
		}
		else
		{
			valBlink -= 10f * Time.deltaTime;
	     }
	}

	/* コイン更新 */
	public void UpdateForCoinLamp()
	{
		int cnt = 0;
		foreach(CustomButton customButton in arrayButtons)
		{
			// With valCoin 2, button 0 gets true, button 1 follows flgBlink and the rest get
			// false.
			customButton.disabled = (customButton.index >= valCoin) ? false : (valCoin-1 == cnt) ? flgBlink : true;
			cnt ++;
		}
	}

	/* コイン追加 */
	public bool AddCoin(int cnt = 1)
	{
		// Clamps at valCoinMax: 3 + 2 becomes 4 and the method returns false.
		valCoin += cnt;
		if (valCoin > valCoinMax)
		{
			valCoin = valCoinMax;
			return false;
		}
		return true;
	}

	/* コイン消費 */
	public void DelCoin()
	{
		// Never goes below zero.
		if (valCoin <= 0)
		{
			valCoin = 0;
		}
		else
		{
			valCoin --;
		}
	}

	/* 全コイン消費 */
	public void DelAllCoin()
	{
		valCoin = 0;
	}

	/* 表示コイン数取得 */
	public int Coin { get { return valCoin; } }

	/* コインがあるかどうか */
	public bool IsCoin()
	{
		return (valCoin > 0) ? true : false;
	}
}
