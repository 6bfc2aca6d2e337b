using UnityEngine;

/// <summary>
/// Both handlers are empty virtuals, so subclasses override only what they need.
/// </summary>
public class CommonObject : MonoBehaviour
{
	public virtual void ReadMessage(object[] args)
	{

	}

	public virtual void KickHandle(string uid)
	{
	}
}
