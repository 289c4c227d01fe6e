// Plain stand-ins for the game, BepInEx and the Unity engine: only the members that Snap calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace BepInEx
{
	public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }

	public class BaseUnityPlugin : MonoBehaviour { protected Logging.ManualLogSource Logger = new Logging.ManualLogSource(); }

	public static class Paths { public static string GameRootPath = Directory.GetCurrentDirectory(); }
}

namespace BepInEx.Logging
{
	public class ManualLogSource { public void LogError(object data) => Console.Error.WriteLine(data); }
}

namespace UnityEngine
{
	public class Object { public static void Destroy(Object obj) { } }

	public class GameObject : Object
	{
		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) => activeSelf = value;
	}

	public class MonoBehaviour : Object { public GameObject gameObject = new GameObject(); }

	public enum KeyCode { None, KeypadPlus, KeypadMinus, KeypadEnter, Print }

	public static class Input
	{
		public static HashSet<KeyCode> Pressed = new HashSet<KeyCode>(), Held = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) => Pressed.Contains(key) && !Held.Contains(key);
	}

	/// <summary>
	/// Fixed at 1920 by 1080 in this stub, whereas Unity reports the actual screen size.
	/// </summary>
	public static class Screen { public static int width = 1920, height = 1080; }

	public struct Rect { public Rect(float x, float y, float width, float height) { } }

	public class Camera : Object
	{
		public RenderTexture targetTexture;

		public void Render() { }
	}

	public class RenderTexture : Object
	{
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth) { }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		private readonly string size;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) => size = $"{width}x{height}";

		public void ReadPixels(Rect source, int destX, int destY) { }

		/// <summary>
		/// Gives the size as ASCII text, such as 7680x4320, instead of PNG image data as Unity
		/// does.
		/// </summary>
		public byte[] EncodeToPNG() => Encoding.ASCII.GetBytes(size);
	}
}

public class GameController
{
	public static GameController gameController;
	public CameraScript cameraScript = new CameraScript();
	public ObjectHolder nonClickableGUI = new ObjectHolder();
	public MonoBehaviour mainGUI = new MonoBehaviour();
	public List<ObjectHolder> questMarkerList = new List<ObjectHolder>();
	public List<MonoBehaviour> questMarkerSmallList = new List<MonoBehaviour>();
}

public class CameraScript
{
	public float zoomLevel = 1f;
	public ActualCamera actualCamera = new ActualCamera();
}

public class ActualCamera { public Camera ScreenCamera = new Camera(); }

public class ObjectHolder { public GameObject go = new GameObject(); }
