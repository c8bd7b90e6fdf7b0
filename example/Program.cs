// The engine's part: loads a screen's scene, runs its frames, feeds the commands typed on standard input and
// prints what the screen shows. Usage: dotnet run --project example -- SCENE [WIDTHxHEIGHT]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// With no arguments the landscape level screen is loaded.
string scene = args.Length > 0 ? args[0] : "SelectLevel";
// A size given as "1920x1080" splits into width 1920 and height 1080. Without one, SelectLevel
// gets its 1280x720 design page and any other scene gets the 800x1280 portrait page.
string[] size = (args.Length > 1 ? args[1] : scene == "SelectLevel" ? "1280x720" : "800x1280").Split('x');
Screen.width = int.Parse(size[0]);
Screen.height = int.Parse(size[1]);
// Progress and coins are read from and written to this file in the working directory, so they
// carry over from one run to the next.
PlayerPrefs.Open("PlayerPrefs.txt");
// This is set before the first frames, so Run sees no change of scene until a script calls
// LoadLevel.
Application.loadedLevelName = scene;
// Each AddComponent inside Build runs Awake at once; Start waits for the first Engine.Frame in
// Run.
MonoBehaviour screen = Scenes.Build(scene);
if (screen == null)
{
	Console.WriteLine("scenes: SelectLevel, SelectLevel1, SelectLevel2");
	return 1;
}
// One second of frames runs and the screen is printed before the first command is read.
bool running = Run();
string line;
while (running && (line = Console.ReadLine()) != null)
{
	// Empty entries are dropped, so repeated spaces between words do no harm.
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	Console.WriteLine("> " + line);
	// Coordinates are screen pixels with the origin at the bottom-left, and the press lasts only
	// the next frame.
	if (w[0] == "click" && w.Length == 3) Engine.Click(float.Parse(w[1]), float.Parse(w[2]));
	else if (w[0] == "key" && w.Length == 2) Engine.Press(Enum.Parse<KeyCode>(w[1]));
	else if (w[0] == "send" && w.Length > 1) Engine.Call(screen, w[1], w.Skip(2).ToArray<object>());
	else
	{
		// An unknown command runs no frames and prints no screen.
		Console.WriteLine("commands: click X Y, key Escape, send METHOD [ARG]");
		continue;
	}
	running = Run();
}
return 0;

// One second of frames, then the screen; false once a scene this project doesn't hold is loaded.
bool Run()
{
	// Twenty frames at the fixed 0.05 s step make one second.
	for (int i = 0; i < 20; i++)
	{
		Engine.Frame();
		// A LoadLevel call during the frame only changes loadedLevelName; the scene is swapped
		// here.
		if (Application.loadedLevelName == scene) continue;
		scene = Application.loadedLevelName;
		// The old objects and timers go first, so scripts of the left scene get no more Update
		// calls or Invoke callbacks.
		Engine.Clear();
		screen = Scenes.Build(scene);
		if (screen == null)
		{
			Console.WriteLine("Scene " + scene + " loaded; it is not in this project, so the run ends.");
			return false;
		}
	}
	Console.WriteLine($"Scene {scene} on {Screen.width}x{Screen.height}:");
	// Children of an inactive parent are skipped too, because activeInHierarchy walks up the
	// parents.
	foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
	{
		GUITexture t = go.GetComponent<GUITexture>();
		Rect r = t ? t.GetScreenRect() : new Rect();
		// Only rectangles that at least partly overlap the screen are printed. The level pages
		// parked at x = 10 give x = 12800 on a 1280-wide screen and are left out.
		if (t && t.enabled && r.x < Screen.width && r.y < Screen.height && r.x + r.width > 0 && r.y + r.height > 0)
			Console.WriteLine($"  {go.name} at {r.x:0},{r.y:0} size {r.width:0}x{r.height:0} {t.texture?.name}".TrimEnd());
		Vector3 p = go.transform.position;
		GUIText label = go.GetComponent<GUIText>();
		Text uiText = go.GetComponent<Text>();
		string text = label && label.enabled ? label.text : uiText && uiText.enabled ? uiText.text : null;
		// Text is printed only when the object's position lies inside the screen fractions 0..1,
		// which leaves out the numbers on pages parked off screen.
		if (text != null && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1)
			Console.WriteLine($"  {go.name} \"{text}\"");
	}
	return true;
}
