/*
 * Plays Stage 8 to the timed order once for each test, then checks each of the three endings and
 * the scene change to Ending. PlayToOrder holds the shared path, with its dial locks, items and
 * events, and ends with Btn_Yes shown. Each ending test then taps Yes or No, or answers nothing.
 */
using UnityEngine;
using Xunit;

public class Stage08Tests : Play
{
	void Back() { Tap("Btn_Back"); }

	/// <summary>
	/// Taps each value's button, numbered one higher, under the named lock. It then waits 1.6
	/// seconds for the lock's result.
	/// </summary>
	void Dials(string dial_lock, params int[] dials)
	{
		foreach(int d in dials) Tap(dial_lock + "_Input_Objs_0" + (d + 1));
		Wait(1.6f);
	}

	/// <summary>Stage 8 from its intro to the timed order.</summary>
	void PlayToOrder()
	{
		Load("Stage08", 6);
		Assert.Equal("Intro 0", Line());
		Close();
		Room(7);
		Tap("Sc07_Stage");
		Assert.Equal("Sc07_Stage", up);
		// Passes only if stage text is queued and the "fue" sound is playing when the stage is
		// first opened.
		Assert.Equal("fue", game.stage_text.Count > 0 && AudioController.IsPlaying("fue") ? "fue" : "");
		Wait(15);
		Assert.Equal("Stage 2", Line());
		Assert.True(Active("St08_Ohineri_02"));
		Close();
		Tap("St08_Ohineri_02");
		Close();
		Tap("Up_Ohineri_01");
		Next();
		Assert.Equal("item_ohineri_02", up);
		Close();
		Back();
		Tap("St08_Tanukichi");
		Close();
		Hold("item_ohineri_02");
		Tap("St08_Tanukichi");
		Close();
		Back();
		Tap("Sc07_Counter");
		Assert.Equal("Sc07_Counter", up);
		Tap("St08_Origami_01");
		Close();
		Back();
		Assert.Equal("Sc07_Counter", up);
		// Values 0,1,1,2,2,2 tap buttons 01, 02, 02, 03, 03, 03 and open the counter drawer with
		// line "Common_01 0".
		Dials("St08_Input_01", 0, 1, 1, 2, 2, 2);
		Assert.Equal("Common_01 0", Line());
		Tap("Sc07_Drawer_Close");
		Tap("St08_Origami_02");
		Assert.True(game.item.ItemHaving("item_origami_02"));
		Close();
		Back();
		Back();
		Tap("St08_Book");
		Close();
		Hold("item_origami_01");
		Tap("St08_Uriko");
		Assert.True(game.item.ItemHaving("item_book_01"));
		Close();
		Back();
		Dials("St08_Input_02", 0, 0, 0, 1, 1, 2);
		Assert.True(game.item.ItemHaving("item_book_02"));
		Close();
		Tap("Up_Book_02");
		Tap("St08_Book_Page_02");
		Wait(1.1f);
		Tap("St08_Book_Page_03");
		Wait(1.1f);
		Assert.True(Active("St08_Book_Page_04"));
		Assert.Equal("Stage 4", Line());
		Close();
		Back();
		Tap("St08_Ototo");
		Assert.Equal("Event_01 0", Line());
		Close();
		Hold("item_origami_02");
		Tap("St08_Ototo");
		Next();
		Wait(2.1f);
		Assert.Equal("Event_01 10", Line());
		Close();
		Back();
		Hold("item_origami_03");
		Tap("St08_Neko");
		Next();
		Next();
		Assert.True(game.item.ItemHaving("item_firework_01"));
		Close();
		Back();
		Hold("item_firework_01");
		Tap("St08_Kusuri");
		Next();
		Assert.Equal("St08_LastFirework", up);
		Close();
		Back();
		Tap("St08_Kusuri");
		Next();
		Assert.True(game.item.ItemHaving("item_drug_01"));
		Close();
		Back();
		Room(4);
		Tap("Sc04_Fortuneteller");
		Assert.Equal("Chara_Fortuneteller 0", Line());
		Close();
		Room(2);
		Wait(2.1f);
		Assert.Equal("Event_04 0", Line());
		Close();
		Assert.False(Active("St08_Ototo"));
		Room(0);
		Wait(1.6f);
		Assert.Equal("Clear 0", Line());
		// ClearStage8 is already set at "Clear 0", before any ending is chosen.
		Assert.Equal(1, PlayerPrefs.GetInt("ClearStage8"));
		Next();
		Assert.Equal("bad", AudioController.music);
		Close();
		Wait(3.1f);
		Assert.True(Active("Btn_Yes"));
	}

	/// <summary>
	/// Btn_Yes leads to ending 2 and Btn_No to ending 1. With no answer at all, the stage reaches
	/// ending 3.
	/// </summary>
	[Theory]
	[InlineData("Btn_Yes", 2)]
	[InlineData("Btn_No", 1)]
	[InlineData(null, 3)]
	public void Stage08_PlaysToEachEnding(string answer, int ending)
	{
		PlayToOrder();
		if(answer != null)
		{
			Tap(answer);
			Close();
		}
		else
		{
			// Eight seconds without an answer: the lights go out, the dark, the end text.
			Wait(8.1f);
			Assert.Equal("Clear_03 0", Line());
			Close();
			Wait(4.1f);
			Assert.Equal("Clear_03 24", Line());
			Close();
			Wait(3.1f);
			Close();
			Wait(4.1f);
			Assert.Equal("Clear_03 30", Line());
			Next();
			Assert.Equal("ending", AudioController.music);
			Close();
		}
		Assert.False(Active("Btn_Yes"));
		Assert.Equal(ending, PlayerPrefs.GetInt("Ending"));
		Wait(2.1f);
		Assert.Equal("Ending", scene);
		// Two reports are expected by then, one more than at the clear.
		Assert.Equal(2, server.reports.Count);
	}
}
