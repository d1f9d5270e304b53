// Short examples of the two classes that no scene calls: SceneData.InfoSort and UI_Color.
// Run with: dotnet run --project example -- samples
using System;
using System.Linq;
using UnityEngine;

public static class Samples
{
	public static void Run()
	{
		SceneData data = ScriptableObject.CreateInstance<SceneData>();
		// Three entries are added out of order, and one of them is disabled. The printed line
		// shows the order InfoSort leaves, with "(off)" marking entries whose iseneble is false.
		data.SceneInfos.Add(new SceneData.SceneInfo("Stage07", true));
		data.SceneInfos.Add(new SceneData.SceneInfo("Opening", false));
		data.SceneInfos.Add(new SceneData.SceneInfo("Stage01", true));
		data.InfoSort();
		Console.WriteLine("SceneData.InfoSort: " + string.Join(", ", data.SceneInfos.Select(i => i.name + (i.iseneble ? "" : " (off)"))));

		// Resets the player's object lists, as SceneHost.Load does, before this lone object is
		// built by hand.
		Player.Clear("UI_Color");
		GameObject obj = new GameObject("Colored");
		obj.AddComponent<UI2DSprite>();
		// The tween and the collider start disabled, so the two printed collider states show what
		// ColorChange does to them.
		obj.AddComponent<TweenColor>().enabled = false;
		obj.AddComponent<Collider2D>().enabled = false;
		UI_Color ui_color = obj.AddComponent<UI_Color>();
		ui_color.obj = obj;
		ui_color.change_color = Color.gray;
		// Begin is called once the components exist, as Load does after Build.
		Player.Begin();
		ui_color.Init();
		ui_color.StartCoroutine(ui_color.ColorChange(0.5f));
		Console.WriteLine("UI_Color.ColorChange: collider " + (ui_color.col2d.enabled ? "on" : "off"));
		// The 30 frames are labelled 0.6 s, that is 0.02 s a frame. This is longer than the 0.5 s
		// passed to the coroutine.
		for(int i = 0; i < 30; i++) Player.Frame();
		Console.WriteLine("  after 0.6 s: " + ui_color.sprite.color + ", collider " + (ui_color.col2d.enabled ? "on" : "off"));
		ui_color.StartCoroutine(ui_color.ColorReturn(0.5f));
		for(int i = 0; i < 30; i++) Player.Frame();
		Console.WriteLine("UI_Color.ColorReturn: after 0.6 s: " + ui_color.sprite.color);
	}
}
