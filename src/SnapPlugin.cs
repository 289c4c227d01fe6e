/*
 * Lets keypad keys hold the game camera at a chosen zoom. On Print Screen, it renders the screen
 * camera off-screen at four times the window size with the GUI and quest markers hidden, then
 * saves a timestamped PNG under Snapshots in the game root.
 */
using BepInEx;
using System;
using System.IO;
using UnityEngine;

namespace Snap
{

	[BepInPlugin("beldazo.streetsofrogue.snap", "S&S: Snap", "1.0.0")]
	public class SnapPlugin : BaseUnityPlugin
	{
		/// <summary>
		/// A negative value means no override. The first plus or minus press copies the current
		/// zoom, and later presses step by 0.1 within 0 to 10.
		/// </summary>
		private float setZoom = -1f;

		public void Update()
		{
			void SetInterface(bool value)
			{
				GameController gameController = GameController.gameController;
				gameController.nonClickableGUI.go.SetActive(value);
				gameController.mainGUI.gameObject.SetActive(value);
				gameController.questMarkerList.ForEach(n => n.go.SetActive(value));
				gameController.questMarkerSmallList.ForEach(o => o.gameObject.SetActive(value));
			}

			var GC = GameController.gameController;

			if (Input.GetKeyDown(KeyCode.KeypadPlus)) setZoom = setZoom < 0 ? GC.cameraScript.zoomLevel : Math.Min(setZoom + 0.1f, 10);
			if (Input.GetKeyDown(KeyCode.KeypadMinus)) setZoom = setZoom < 0 ? GC.cameraScript.zoomLevel : Math.Max(setZoom - 0.1f, 0);
			if (Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				setZoom = -1;
				GC.cameraScript.zoomLevel = 1f;
			}

			// Written every frame so the override outlasts the game's own zoom changes.
			if (setZoom > 0) GC.cameraScript.zoomLevel = setZoom;

			if (Input.GetKeyDown(KeyCode.Print))
			{
				try
				{

					var camera = GC.cameraScript.actualCamera.ScreenCamera;
					string filename = Path.Combine(Paths.GameRootPath, "Snapshots", $"{DateTime.Now:yy-MM-dd HHmmss}.png");

					// For example, a 1920 by 1080 screen gives a 7680 by 4320 capture.
					var snapSizeX = Screen.width * 4;
					var snapSizeY = Screen.height * 4;

					SetInterface(false);

					var oldTexture = camera.targetTexture;
					var tempTexture = new RenderTexture(snapSizeX, snapSizeY, 24);
					camera.targetTexture = tempTexture;
					camera.Render();

					RenderTexture.active = tempTexture;
					var rendered = new Texture2D(snapSizeX, snapSizeY, TextureFormat.RGB24, false);
					rendered.ReadPixels(new Rect(0, 0, snapSizeX, snapSizeY), 0, 0);

					// The camera target, active texture and interface are restored before encoding
					// so the next frame draws normally.
					camera.targetTexture = oldTexture;
					RenderTexture.active = null;
					SetInterface(true);
					Destroy(tempTexture);

					var bytes = rendered.EncodeToPNG();
					Destroy(rendered);
					Directory.CreateDirectory(Path.GetDirectoryName(filename));
					File.WriteAllBytes(filename, bytes);
				}
				catch (Exception e)
				{
					Logger.LogError(e);
					throw;
				}
			}
		}
	}

}
