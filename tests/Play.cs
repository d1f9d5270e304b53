// Test helper: one scene played through the example host, as a player would, from empty saved data.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly GameServer server = new GameServer();
	protected readonly SceneHost host = new SceneHost();
	protected readonly List<string> log = new List<string>();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		AudioController.sounds.Clear();
		AudioController.music = string.Empty;
		AdManager.Instance.shown.Clear();
		Debug.show = false;
		Screen.width = 750;
		Screen.height = 1334;
		ServerExamination.BaseURL = server.BaseURL;
		host.output = log.Add;
	}

	public void Dispose() { server.Dispose(); }

	protected GameManager game { get { return host.manager; } }
	protected string text { get { return game.ui.text.text_labels.text; } }

	/// <summary>The line on the label once it has typed out.</summary>
	protected string Line()
	{
		for(int i = 0; i < 250 && !game.ui.text.text_completed; i++) host.Frame();
		return text;
	}
	protected string up { get { return game.up_screen.now_up; } }
	protected string scene { get { return Player.scene_name; } }

	protected void Load(string name, float seconds = 0.02f) { host.Load(name); host.Wait(seconds); }
	protected void Wait(float seconds) { host.Wait(seconds); }
	protected void Tap(string name) { Assert.True(host.Tap(name), "no object " + name); }
	protected GameObject Obj(string name) { return host.Find(name); }
	protected bool Active(string name) { return host.Find(name).activeInHierarchy; }

	/// <summary>Text button until the line shows in full, as a player taps through a line.</summary>
	protected void Next() { Tap("Btn_Text"); Tap("Btn_Text"); }

	/// <summary>Taps the text button to the event's last line, then back.</summary>
	protected void Close()
	{
		for(int i = 0; i < 20 && !Active("Btn_Back"); i++) Tap("Btn_Text");
		Tap("Btn_Back");
	}

	/// <summary>Selects the item in its box (a first tap on the box).</summary>
	protected void Hold(string item_name)
	{
		int box = Array.IndexOf(game.item.box_state, item_name);
		Assert.True(box >= 0, "no item " + item_name);
		if(game.item.item_state != item_name) Tap("Item_Box_" + (box + 1).ToString("00"));
		Assert.Equal(item_name, game.item.item_state);
	}

	/// <summary>One mini-game round: the shown target's foods onto the skewer, right or wrong.</summary>
	protected void Round(St06_MiniGame game, bool right = true)
	{
		int dishes = game.dish_foods.Count(d => d.activeSelf);
		int[] target = game.target_num.Take(dishes).Select(t => t.GetNowSpriteNum()).ToArray();
		if(!right)
		{
			int d = Array.FindIndex(target, t => t != 4);
			target = new int[dishes];
			target[d] = 4;
		}
		for(int d = 0; d < dishes; d++)
		{
			for(int n = 0; n < target[d]; n++) Tap(game.dish_foods[d].name);
		}
		Wait(0.6f);
	}

	/// <summary>The room by the game's own move (as Start does with start_location).</summary>
	protected void Room(int num) { host.Press("LocationMove", num.ToString()); }
}
