// Plays the game's part: one frame an argument, with the key of that name pressed.
#:project ../src/Snap.csproj
using System;
using Snap;
using UnityEngine;

GameController.gameController = new GameController();
var plugin = new SnapPlugin();
foreach (var name in args)
{
	Input.Pressed.Clear();
	if (Enum.TryParse<KeyCode>(name, out var key)) Input.Pressed.Add(key);
	plugin.Update();
	Console.WriteLine(GameController.gameController.cameraScript.zoomLevel);
}
