/*
 * Start builds the board once: a home point for each grid cell, a piece per cell scattered away
 * from its home, then any saved layout and turn count from SaveManager. Update follows the touch
 * each frame. A press on a loose piece holds it, the held piece follows the finger, and letting go
 * passes it to DropPiece. DropPiece and the slot gathers that MainGame requests by message both
 * finish in EndOfMove, which asks MainGame to save and sets the stage's complete, failed and
 * impossible states in Global. The camera-pinch flags in Global are set when a piece is picked up
 * and cleared in Release.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The piece engine, on the MainGame scene's object "Puzzle". It cuts the stage's picture into
/// Global.piecesW x Global.piecesH pieces, one GameObject each, kept under the container of loose
/// pieces until they fit, then under the container of placed pieces (SaveManager stores exactly
/// that: each piece's position and its container). A press picks up a loose piece, a drag moves
/// it and letting go drops it: a drop is a move and uses a turn, and a piece dropped within
/// Global.placePrecision percent of a piece's size from its own place fits there. MainGame hears
/// of each fit, miss and coin through its messages, and reads the end of the stage from Global.
/// </summary>
public class JigsawPuzzle : MonoBehaviour
{
	// MainGameが毎フレーム設定する、ピース操作のロック
	public static bool pushLock;

	// 盤面 (ワールド座標): 中心と最大の大きさ、散らばったピースの範囲
	private const float valBoardCenterY = 0.3f;
	/// <summary>
	/// The largest board in world units: a piece is the largest square that lets w pieces fit
	/// across 4.0 and h pieces fit down 4.2.
	/// </summary>
	private const float valBoardWidthMax = 4.0f;
	private const float valBoardHeightMax = 4.2f;
	/// <summary>
	/// Loose pieces start with x within ±2.9 and y between -2.6 and 2.5.
	/// </summary>
	private const float valScatterWidth = 2.9f;
	private const float valScatterTop = 2.5f;
	private const float valScatterBottom = -2.6f;
	// 掴んでいるピースのZ (カメラ寄り)
	private const float valHeldPosZ = -1f;
	// スロットで飛んでくるピースの出発の間隔
	private const float valGatherLate = 10f;

	private GameObject objMainCamera;
	private Camera camMain;
	private GameObject objPiecesContainer;
	private GameObject objPuzzleContainer;
	private GameObject objCompleteImage;
	/// <summary>
	/// A piece's place in this list is its grid index, row * w + col, and arrayHomes holds its home
	/// at the same index, so the list must keep its order.
	/// </summary>
	private ArrayList arrayPieces = new ArrayList();
	private Vector3[] arrayHomes;
	private float valPieceSize;
	private GatherAnimation gatherAnimation = new GatherAnimation();

	/// <summary>
	/// Non-null only from a press on a loose piece until Release; vecHeldFrom is where the piece
	/// was picked up, and the piece goes back there if pushLock interrupts the drag.
	/// </summary>
	private GameObject objHeld;
	private Vector3 vecHeldFrom;
	private Vector3 vecGrabOfs;
	/// <summary>
	/// Set once the self-shining hint has been sent, so it is sent at most once while this
	/// component lives.
	/// </summary>
	private bool flgShownHintForSelfShining;

	void Start()
	{
		objMainCamera = GameObject.Find("Main Camera");
		camMain = objMainCamera.GetComponent<Camera>();
		objPiecesContainer = new GameObject("PiecesContainer");
		objPiecesContainer.transform.parent = transform;
		objPuzzleContainer = new GameObject("PuzzleContainer");
		objPuzzleContainer.transform.parent = transform;

		int w = Global.piecesW;
		int h = Global.piecesH;
		// Example: a 4x5 stage gives min(4.0/4, 4.2/5) = min(1.0, 0.84) = 0.84, so the board is
		// 3.36 wide and 4.2 high.
		valPieceSize = Mathf.Min(valBoardWidthMax / w, valBoardHeightMax / h);
		float left = -w * valPieceSize / 2;
		float top = valBoardCenterY + h * valPieceSize / 2;
		// The distance within which a drop fits; with a size of 0.84 and placePrecision 20 it is
		// 0.168.
		float precision = valPieceSize * Global.placePrecision / 100f;
		arrayHomes = new Vector3[w * h];
		for (int row = 0; row < h; row++)
		{
			for (int col = 0; col < w; col++)
			{
				int index = row * w + col;
				// A home is the middle of its cell, and row 0 is the top row because y falls as
				// the row grows.
				arrayHomes[index] = new Vector3(left + (col + 0.5f) * valPieceSize, top - (row + 0.5f) * valPieceSize, 0);

				// 正しい場所から離れたところに散らす
				Vector3 pos;
				// Positions are drawn again until one is farther than the fit distance from home,
				// so no piece starts close enough to its place to fit.
				do
				{
					pos = new Vector3((Random.value * 2 - 1) * valScatterWidth, valScatterBottom + Random.value * (valScatterTop - valScatterBottom), 0);
				} while (Vector3.Distance(pos, arrayHomes[index]) <= precision);

				GameObject piece = new GameObject("Piece" + index);
				piece.transform.position = pos;
				piece.transform.parent = objPiecesContainer.transform;
				arrayPieces.Add(piece);
			}
		}

		// Set before any gather can start, so every gathered piece gets its particle effect.
		gatherAnimation.delegateRegistEffectCallBackFunc = RegistEffectForGather;

		// 中断したステージはピースと手数を戻す
		if (SaveManager.IsSaveSceneForMainGame(Global.stage, Global.stageGroup))
		{
			// The current count is the fallback; it is replaced only when the load reports
			// success.
			int turnCount = Global.currentTurnCount;
			if (SaveManager.LoadSceneForMainGame(Global.stage, Global.stageGroup, arrayPieces, ref turnCount, objPiecesContainer, objPuzzleContainer, false))
			{
				Global.currentTurnCount = turnCount;
			}
			// はめたピースは (飛んでいる途中で保存されていても) 正しい場所に置く
			foreach (GameObject piece in arrayPieces)
			{
				if (!IsLoose(piece))
				{
					// Each placed piece goes to the home at its own index.
					piece.transform.position = arrayHomes[arrayPieces.IndexOf(piece)];
				}
			}
		}
		else
		{
			// A fresh start clears the complete-image flag, so a picture shown in an earlier
			// attempt does not come back.
			SaveManager.ResetShowCompleteImageForMainGame(Global.stage, Global.stageGroup);
		}
		if (SaveManager.IsShowCompleteImageForMainGame(Global.stage, Global.stageGroup))
		{
			ShowCompleteImage();
		}
		Debug.Log("JigsawPuzzle - pieces:" + w + "x" + h + " left:" + LoosePieceCount());
	}

	void Update()
	{
		gatherAnimation.Update();
		// Refreshed every frame while a gather has a target piece, so other code can tell that the
		// event is still running.
		Global.runningForEvent = gatherAnimation.IsTargetPiece();

		// A locked frame reads no input. A held piece goes back without being dropped, so no turn
		// is used.
		if (pushLock)
		{
			// 操作がロックされたら、掴んでいるピースを元の場所に戻す
			if (objHeld != null)
			{
				objHeld.transform.position = vecHeldFrom;
				Release();
			}
			return;
		}

		Vector3 touch = ScreenToWorld(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			// vecGrabOfs keeps the grabbed point under the finger, so the piece does not jump to
			// centre on the touch.
			objHeld = FindLoosePiece(touch);
			if (objHeld != null)
			{
				vecHeldFrom = objHeld.transform.position;
				vecGrabOfs = vecHeldFrom - touch;
				Global.setPieceForCameraPinch = true;
				Global.firstSetPieceForCameraPinch = true;
				Global.movingForCameraPinch = false;
			}
		}
		if (objHeld == null)
		{
			return;
		}
		// This also runs in the frame the finger lifts, so the drop uses the final touch point.
		if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
		{
			// 画面端ではカメラが動く
			Global.singleTouchMoveForCameraPinch = true;
			objHeld.transform.position = new Vector3(touch.x + vecGrabOfs.x, touch.y + vecGrabOfs.y, valHeldPosZ);
		}
		// Release runs before DropPiece, so the camera flags are already clear when DropPiece
		// sends its messages.
		if (!Input.GetMouseButton(0))
		{
			GameObject piece = objHeld;
			Release();
			DropPiece(piece);
		}
	}

	private void Release()
	{
		objHeld = null;
		Global.setPieceForCameraPinch = false;
		Global.singleTouchMoveForCameraPinch = false;
	}

	private Vector3 ScreenToWorld(Vector3 screen)
	{
		return camMain.ScreenToWorldPoint(screen);
	}

	private Vector2 WorldToGui(Vector3 world)
	{
		Vector3 screen = camMain.WorldToScreenPoint(world);
		// The y axis is flipped because GUI coordinates start at the top-left and screen
		// coordinates start at the bottom-left; MainGame's effects are placed in GUI coordinates.
		return new Vector2(screen.x, Screen.height - screen.y);
	}

	/// <summary>The loose piece under the point; of several, the one whose middle is nearest.</summary>
	private GameObject FindLoosePiece(Vector3 point)
	{
		GameObject found = null;
		float best = float.MaxValue;
		foreach (GameObject piece in arrayPieces)
		{
			Vector3 pos = piece.transform.position;
			// Distance is taken in x and y only. With equal distances the earlier piece in the
			// list wins, because the test is strictly less.
			float dist = Vector3.Distance(new Vector3(pos.x, pos.y, 0), new Vector3(point.x, point.y, 0));
			if (IsLoose(piece) && Mathf.Abs(pos.x - point.x) <= valPieceSize / 2 && Mathf.Abs(pos.y - point.y) <= valPieceSize / 2 && dist < best)
			{
				found = piece;
				best = dist;
			}
		}
		return found;
	}

	private bool IsLoose(GameObject piece)
	{
		// Whether a piece is loose depends only on its container; the saved state records that
		// container.
		return piece.transform.parent == objPiecesContainer.transform;
	}

	private int LoosePieceCount()
	{
		int count = 0;
		foreach (GameObject piece in arrayPieces)
		{
			if (IsLoose(piece))
			{
				count++;
			}
		}
		return count;
	}

	private long GetFittedScore()
	{
		// The score for one fitted piece comes from the balance table for the version saved with
		// this stage, in the text column addFittedScore.
		int balance = SaveManager.GetGameBalanceVersion(Global.stage, Global.stageGroup);
		Hashtable table = GameBalance.GetInfo(Global.stage, Global.stageGroup, balance);
		return long.Parse(table["addFittedScore"] as string);
	}

	/// <summary>A drop is a move and uses a turn; near its own place the piece fits there.</summary>
	private void DropPiece(GameObject piece)
	{
		// The turn is used before the fit test, so a drop that fits costs a turn too.
		Global.movePiece = Global.movePiece + 1;
		Global.localMovePiece = Global.localMovePiece + 1;
		Global.currentTurnCount = Global.currentTurnCount - 1;

		int index = arrayPieces.IndexOf(piece);
		Vector3 home = arrayHomes[index];
		Vector3 pos = piece.transform.position;
		Vector2 gui = WorldToGui(pos);
		long addLocalScore = 0;
		// Only x and y are compared, because a held piece sits at Z -1 and homes sit at Z 0.
		if (Vector3.Distance(new Vector3(pos.x, pos.y, 0), home) <= valPieceSize * Global.placePrecision / 100f)
		{
			piece.transform.position = home;
			piece.transform.parent = objPuzzleContainer.transform;
			addLocalScore = GetFittedScore();
			// The effect carries addScore 0; the real score reaches MainGame through addLocalScore
			// in EndOfMove.
			objMainCamera.SendMessage("AddEffectForLocalScore", EffectTable(gui, "addScore", 0, 0, 1));
			objMainCamera.SendMessage("AddCoinForSlot", null);
		}
		else
		{
			// A missed piece stays where it was dropped, with Z reset to 0.
			piece.transform.position = new Vector3(pos.x, pos.y, 0);
			objMainCamera.SendMessage("AddEffectForFailedPiece", EffectTable(gui, "decrementTurn", 1, 0, 0));
		}
		// Sent after every drop, whether the piece fits or not.
		objMainCamera.SendMessage("RaffleScrambleMode", null);
		EndOfMove(addLocalScore);
	}

	private Hashtable EffectTable(Vector2 gui, string valueName, long value, int special, int cnt)
	{
		int total = arrayPieces.Count;
		Hashtable hash = new Hashtable();
		hash["posX"] = ((int)gui.x).ToString();
		hash["posY"] = ((int)gui.y).ToString();
		hash[valueName] = value.ToString();
		hash["special"] = special.ToString();
		// Progress is a whole percentage counted after the piece has been moved to its container:
		// 7 of 20 placed gives 35.
		hash["progress"] = ((total - LoosePieceCount()) * 100 / total).ToString();
		hash["cnt"] = cnt.ToString();
		return hash;
	}

	/// <summary>
	/// Saves the stage, with the score of the pieces just fitted that MainGame's effect adds when it
	/// lands, and works out how the stage stands.
	/// </summary>
	private void EndOfMove(long addLocalScore)
	{
		if (Global.autoSave)
		{
			Hashtable hash = new Hashtable();
			hash["addLocalScore"] = addLocalScore.ToString();
			objMainCamera.SendMessage("SaveGameSceneFromJigsaw", hash);
		}

		int left = LoosePieceCount();
		// Completion is tested first, so fitting the last piece on the last turn completes the
		// stage instead of failing it.
		if (left == 0)
		{
			Global.SetGameComplete();
			return;
		}
		// Failed and impossible can both be set. With 3 pieces left and 2 turns the stage is
		// impossible but not failed; with 0 turns it is both.
		if (Global.currentTurnCount <= 0)
		{
			Global.SetGameFailed();
		}
		if (Global.currentTurnCount < left)
		{
			Global.SetCompleteIsImpossible();
		}
		else
		{
			Global.ResetCompleteIsImpossible();
		}

		// 残りのピースが少なくなると自発光する
		if (!flgShownHintForSelfShining && Global.selfShining > 0 && Global.enabledSelfShiningForSetup && left <= Global.startSelfShiningForMainGame)
		{
			flgShownHintForSelfShining = true;
			objMainCamera.SendMessage("ShowHintForSelfShining", null);
		}
	}

	/// <summary>The pieces fly into their places one after another (the slot's rewards).</summary>
	private void GatherPieces(int cnt)
	{
		// Pieces are taken in list order, skipping the held piece. They start 10, 20, 30 … apart,
		// and the count left is read from the containers as they are at that moment.
		int placed = 0;
		foreach (GameObject piece in arrayPieces)
		{
			if (placed >= cnt)
			{
				break;
			}
			if (IsLoose(piece) && piece != objHeld)
			{
				Vector3 home = arrayHomes[arrayPieces.IndexOf(piece)];
				gatherAnimation.Add(piece, piece, objPuzzleContainer, home, new Vector3(1, 1, 1), valGatherLate * (placed + 1), valPieceSize);
				placed++;
			}
		}
		// With nothing to gather there is no effect and no save.
		if (placed == 0)
		{
			return;
		}
		Hashtable hash = EffectTable(new Vector2(Screen.width / 2, Screen.height / 2), "addScore", 0, 1, placed);
		objMainCamera.SendMessage("AddEffectForLocalScore", hash);
		// A gather uses no turn and scores one piece's worth for each piece sent.
		EndOfMove(GetFittedScore() * placed);
	}

	private GameObject RegistEffectForGather(GameObject objParent, GameObject objAttach)
	{
		GameObject effect = new GameObject("GatherEffect");
		effect.AddComponent<ParticleSystem>();
		effect.transform.position = objParent.transform.position;
		effect.transform.parent = objParent.transform;
		return effect;
	}

	private void ShowCompleteImage()
	{
		// Created at most once, at Z 1 behind the pieces.
		if (objCompleteImage == null)
		{
			objCompleteImage = new GameObject("CompleteImage " + Global.resName);
			objCompleteImage.transform.position = new Vector3(0, valBoardCenterY, 1);
			objCompleteImage.transform.parent = transform;
		}
	}

	//--------------------------------------------------
	// MainGameからのメッセージ
	//--------------------------------------------------
	void SaveGameSceneForJigsawPuzzle()
	{
		SaveManager.SaveSceneForMainGame(Global.stage, Global.stageGroup, arrayPieces, Global.currentTurnCount, objPiecesContainer, objPuzzleContainer);
	}

	void SetPiecesForJigsawPuzzle(Hashtable hash)
	{
		GatherPieces(int.Parse(hash["cnt"] as string));
	}

	void SetPiecesHalfForJigsawPuzzle()
	{
		// Half rounded up: 7 loose pieces sends 4, and 1 sends 1.
		GatherPieces((LoosePieceCount() + 1) / 2);
	}

	void SetPiecesPerfectForJigsawPuzzle()
	{
		GatherPieces(LoosePieceCount());
	}

	void ShowCompleteImageForJigsawPuzzle()
	{
		SaveManager.SetShowCompleteImageForMainGame(Global.stage, Global.stageGroup, true);
		ShowCompleteImage();
	}
}
