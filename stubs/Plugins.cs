// Stand-in for the Unity plug-ins, which cannot be had here: 2D Toolkit's text mesh and sprite,
// HOTween's Play, and the ootii messages namespace that WinScreen.cs names.
using System;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
	public void Commit() { }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

namespace Holoville.HOTween
{
	public static class HOTween
	{
		public static void Play(string id) { Console.WriteLine("Tween {0} plays", id); }
	}
}

namespace com.ootii.Messages { }
