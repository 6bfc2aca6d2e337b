/*
 * Animates puzzle pieces toward target points as a set keyed by a running index. GatherAnimation
 * keeps one GatherAnimObj per Add, hands down the effect callback and updates each every frame;
 * finished ones lose their effect object and are dropped. Each object counts down a delay,
 * requests an effect partway through it, then accelerates toward the target along an arc, snaps
 * onto it once it stops getting closer, and finishes two seconds later. When the set goes from
 * non-empty to empty, the empty callback fires once.
 */
using UnityEngine;
using System.Collections;
using System;

public class GatherAnimation
{
	public delegate GameObject CallBackFunc(GameObject objParent, GameObject objAttach);
	public delegate void SimpleCallBackFunc();
	public CallBackFunc delegateRegistEffectCallBackFunc;
	public SimpleCallBackFunc delegateTargetPieceEmptyBackFunc;

	private System.Collections.Hashtable hashList = new System.Collections.Hashtable();
	private bool flgStocking;
	private int valIndexNext;

	//******************************/
	// publich method.
	//******************************/
	public GatherAnimation()
	{}

	public bool IsTargetPiece()
	{
		if (hashList.Count > 0) {
			return true;
		}
		return false;
	}
	
	public void Reset()
	{
		ArrayList keys = new ArrayList(hashList.Keys);
		foreach (string key in keys) {
			// Keys are index strings, so they are parsed back for Remove; copying them first keeps
			// the table from changing while its keys are enumerated.
			Remove(int.Parse(key));
		}
	}

	public void Remove(int index=0)
	{
		GatherAnimObj anim = hashList[index.ToString()] as GatherAnimObj;
		if (anim != null) {
			anim.RemoveForAttach();
		}
		hashList.Remove(index.ToString());
	}

	public void Add(GameObject objectParent,
					GameObject objectAttach,
					GameObject puzzleContainer,
					Vector3 targetPos,
					Vector3 fineness,
					float late,
					float particleSize)
	{
		Debug.LogError("GatherAnimObj-- Add:"+fineness+":"+late);
		GatherAnimObj obj = new GatherAnimObj();
		// Each piece gets a key of its own, so adding after a removal reuses no live key.
		obj.index = valIndexNext++;
		obj.Set(objectParent,
		        objectAttach,
		        puzzleContainer,
				targetPos,
				fineness,
				late,
				particleSize);
		hashList.Add(obj.index.ToString(), obj);
	}

	public void Update()
	{
		ArrayList removeList = new ArrayList();
		// Finished objects are collected and removed after the loop, since removing during
		// enumeration of hashList.Keys would throw.
		foreach (string key in hashList.Keys)
		{
			GatherAnimObj obj = hashList[key] as GatherAnimObj;
			obj.delegateRegistEffectCallBackFunc = delegateRegistEffectCallBackFunc;
			obj.Update();
			if (obj.IsFinish()) {
				Debug.LogError("delegateTargetPieceEmptyBackFunc-- obj delete");
				removeList.Add(obj);
			}
		}
		foreach (GatherAnimObj obj in removeList)
		{
			obj.RemoveForAttach();
			hashList.Remove(obj.index.ToString());
		}
		// flgStocking records that pieces existed on the previous update, so the empty callback
		// fires only on the change to empty, including after a Reset, and not on every idle frame.
		if (IsTargetPiece() == true) {
			flgStocking = true;
		}
		else {
			// 対象ピースが空になるを検知はこちらになる。
			if (flgStocking == true &&
				delegateTargetPieceEmptyBackFunc != null) {
				Debug.LogError("delegateTargetPieceEmptyBackFunc");
				delegateTargetPieceEmptyBackFunc();
			}
			flgStocking = false;
		}
	}

	public int Count {
		get {
			return hashList.Count;
		}
	}
}

public class GatherAnimObj : MonoBehaviour {
	public int index;
	public GatherAnimation.CallBackFunc delegateRegistEffectCallBackFunc;
	private GameObject objParent, objAttach, objPuzzleContainer, objAttachBody;
	private Vector3 vecPosTarget = new Vector3(0,0,0);
	private bool flgFinished;
	private Vector3 vecPosOfs = new Vector3(0,0,0);
	private Vector3 vecPosAdd = new Vector3(0,0,0);
	private Vector3 vecPosDir = new Vector3(0,0,0);
	private Vector3 vecPosWork = new Vector3(0,0,0);
	/// <summary>
	/// Starts huge so the first movement step can never count as no longer approaching.
	/// </summary>
	private float valDistBack = 99999;
	private float valLateHalf;
	private float valLate;
	private Vector3 vecPos = new Vector3(0, 0, 0);
	private float vecDistTarget;
	private float valMarkPosZ;
	private float valParticleSize;
	private float valWait;

	public void Set(GameObject objectParent,
					GameObject objectAttach,
					GameObject puzzleContainer,
					Vector3 targetPos,
					Vector3 fineness,
					float late,
					float particleSize)
	{
		objParent = objectParent;
		objAttach = objectAttach;
		objPuzzleContainer = puzzleContainer;
		vecPos = new Vector3(objectParent.transform.position.x,
		                     objectParent.transform.position.y,
		                     objectParent.transform.position.z);
		vecPosWork = new Vector3(vecPos.x, vecPos.y, vecPos.z);
		vecPosTarget = targetPos;
		vecPosDir = Vector3.Normalize(vecPosTarget - vecPos);
		valLate = late;
		valLateHalf = 5.0f;
		valParticleSize = particleSize;

		// パーティクル的な突っ込み用.
		vecDistTarget = Vector3.Distance(vecPos, vecPosTarget);

		// The piece is moved under the puzzle container so its later position updates happen
		// there.
		objectParent.transform.parent = objPuzzleContainer.transform;
	}

	public void Update()
	{
		if (valLate > 0) {
			// The delay drops 40 per second, so late 40 waits one second, and the effect is
			// requested once 5 or less remains, an eighth of a second before moving. A late of 0
			// or less skips this branch, so no effect is ever requested.
			valLate = valLate - 40.0f * Time.deltaTime;

			if (objAttachBody == null &&
			    valLate <= valLateHalf &&
			    delegateRegistEffectCallBackFunc != null) {
				objAttachBody = delegateRegistEffectCallBackFunc(objParent, objAttach);
				// The effect's depth at creation is kept and restored each frame so it stays at
				// that z while the piece moves.
				valMarkPosZ = objAttachBody.transform.position.z;
				objAttachBody.particleSystem.startSize = 3.0f * valParticleSize;
			}
			return;
		}
		if (flgFinished == false) {
			if (objAttachBody != null) {
				Vector3 vec = objAttachBody.transform.position;
				vec.z = valMarkPosZ;
				objAttachBody.transform.position = vec;
			}
			UpdateForPos();
		}
	}

	public void RemoveForAttach()
	{
		if (objAttachBody != null) {
			// Detaches every child of the parent, not only the effect, before destroying the
			// effect object.
			objParent.transform.DetachChildren();
			Destroy(objAttachBody);

			objAttachBody = null;
		}
	}

	public void UpdateForPos()
	{
		if (valWait > 0) {
			valWait = valWait - Time.deltaTime;
			if (valWait <= 0) {
				valWait = 0;
				flgFinished = true;
			}
			return;
		}

		// Lift is sin(pi * travelled / total): 0 at the start, 1 halfway, 0 again at the target.
		vecPosOfs.y = Mathf.Sin( Mathf.PI * (vecDistTarget - Vector3.Distance(vecPosTarget, vecPosWork)) / vecDistTarget) * 1.0f;

		// The per-frame step grows by 0.1/particleSize*40 per second along the direction until its
		// length reaches 1.5/particleSize; with particleSize 1 it gains 4 units per second each
		// second and stops growing near 1.5 per frame.
		float waitLowSpeed = 0.1f / valParticleSize;
		float waitHighSpeed = 1.5f / valParticleSize;
		float moveSpeed = 40.0f;
		if (Mathf.Sqrt(vecPosAdd.x*vecPosAdd.x + vecPosAdd.y*vecPosAdd.y + vecPosAdd.z*vecPosAdd.z) < waitHighSpeed) {
			vecPosAdd = vecPosAdd + (vecPosDir * waitLowSpeed * moveSpeed * Time.deltaTime);
		}
		vecPosWork = vecPosWork + vecPosAdd;
		float dist = Vector3.Distance(vecPosTarget, vecPosWork);
		// A distance that no longer shrinks means the target was reached or passed; the piece is
		// placed exactly on it and the 2-second wait then marks it finished.
		if (valDistBack <= dist) {
			valWait = 2.0f;
			objParent.transform.position = vecPosTarget;
		}
		else {
			objParent.transform.position = new Vector3(vecPosWork.x + vecPosOfs.x,
		                                           vecPosWork.y + vecPosOfs.y,
		                                           vecPosWork.z + vecPosOfs.z);
		}
		valDistBack = dist;
	}

	public bool IsFinish()
	{
		return flgFinished;
	}
}
