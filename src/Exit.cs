using UnityEngine;

/// <summary>
/// 終了画面. The scene the exit dialogs lead to: it goes straight on to ExitBody, where
/// Global.NextScene stops the life clock and quits the application.
/// </summary>
public class Exit : CommonObject
{
	void Start()
	{
		Global.NextScene(Global.GetSceneName(GL_SCENE_TYPE.EXIT_BODY));
	}
}
