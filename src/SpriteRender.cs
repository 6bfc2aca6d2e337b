using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The frame's queue of sprites: a scene's OnGUI clears it, its widgets queue themselves with Disp,
/// and Render draws them through GUI by depth (see GL_DEPTH_LAYER_TYPE), then in queue order.
/// </summary>
public static class SpriteRender
{
	private static List<KeyValuePair<long, System.Action>> queue = new List<KeyValuePair<long, System.Action>>();

	// アフィンのクリア
	public static void Clear()
	{
		queue.Clear();
	}

	public static void Add(long depth, System.Action draw)
	{
		queue.Add(new KeyValuePair<long, System.Action>(depth, draw));
	}

	// 描画 (OrderBy keeps the queue order among equal depths)
	public static void Render()
	{
		List<KeyValuePair<long, System.Action>> drawing = queue;
		queue = new List<KeyValuePair<long, System.Action>>();
		foreach (KeyValuePair<long, System.Action> item in drawing.OrderBy(i => i.Key))
		{
			item.Value();
		}
		GUI.color = new Color(1, 1, 1, 1);
	}
}
