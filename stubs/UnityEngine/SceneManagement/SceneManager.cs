// Stand-in for the Unity engine: the UnityEngine.SceneManagement namespace, which the game imports
// (CharacterCard.cs) but whose members it does not call; scenes load through Application.LoadLevel.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
