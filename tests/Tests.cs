/*
 * Checks SnapPlugin against the stubbed game with xunit, which makes a new instance per test, so
 * each test gets a fresh plugin and a fresh GameController.gameController. Frame presses one key,
 * runs Update the given number of times and returns the zoom level.
 */
#:package xunit.v3@3.2.2
#:project ../src/Snap.csproj
using BepInEx;
using Snap;
using UnityEngine;
using Xunit;

public class SnapTests
{
	private readonly SnapPlugin plugin = new SnapPlugin();
	private readonly GameController GC = GameController.gameController = new GameController();

	private float Frame(KeyCode key = KeyCode.None, int times = 1)
	{
		Input.Pressed.Clear();
		Input.Pressed.Add(key);
		for (var i = 0; i < times; i++) plugin.Update();
		return GC.cameraScript.zoomLevel;
	}

	[Fact]
	public void ZoomIsPinnedSteppedAndLetGo()
	{
		GC.cameraScript.zoomLevel = 2;
		Assert.Equal(2f, Frame(KeyCode.KeypadPlus));
		Assert.Equal(2.1f, Frame(KeyCode.KeypadPlus), 4);
		GC.cameraScript.zoomLevel = 5;
		Assert.Equal(2.1f, Frame(), 4);
		Assert.Equal(10f, Frame(KeyCode.KeypadPlus, 100));

		Assert.Equal(1f, Frame(KeyCode.KeypadEnter));
		GC.cameraScript.zoomLevel = 3;
		Assert.Equal(3f, Frame());

		Frame(KeyCode.KeypadMinus, 40);
		GC.cameraScript.zoomLevel = 2;
		Assert.Equal(2f, Frame());
	}

	[Fact]
	public void SnapshotSavesFourTimesTheScreenAndRestoresTheInterface()
	{
		Paths.GameRootPath = Directory.CreateTempSubdirectory().FullName;
		Frame(KeyCode.Print);

		var file = Assert.Single(Directory.GetFiles(Path.Combine(Paths.GameRootPath, "Snapshots")));
		Assert.Matches(@"\d\d-\d\d-\d\d \d{6}\.png$", file);
		// The stub Screen is 1920 by 1080 and the stub EncodeToPNG writes the texture size as
		// text, so this expects a texture four times as wide and high.
		Assert.Equal("7680x4320", File.ReadAllText(file));
		Assert.True(GC.mainGUI.gameObject.activeSelf && GC.nonClickableGUI.go.activeSelf);
		Assert.Null(GC.cameraScript.actualCamera.ScreenCamera.targetTexture);

		File.Delete(file);
		// A key in Held makes the stub GetKeyDown false, so this frame should write no file.
		Input.Held.Add(KeyCode.Print);
		Frame(KeyCode.Print);
		Input.Held.Clear();
		Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(file)));
	}
}
