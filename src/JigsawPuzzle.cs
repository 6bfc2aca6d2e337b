using UnityEngine;

public class JigsawPuzzle : MonoBehaviour
{
	public static bool pushLock;
}
