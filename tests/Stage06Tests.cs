/*
 * Plays Stage 6 from the intro to its clear in one test, as a player would. It asserts the typed
 * line, the up screen and the items held at each step. Every step relies on the state left by the
 * ones before, so the taps must stay in this order.
 */
using UnityEngine;
using Xunit;

public class Stage06Tests : Play
{
	void Back() { Tap("Btn_Back"); }

	[Fact]
	public void Stage06_PlaysFromIntroToClear()
	{
		Load("Stage06", 6);
		Assert.Equal("Intro 0", Line());
		Close();
		Tap("St06_Kushiya");
		Close();
		St06_MiniGame mini = ((Manager06)game).st06_minigame;
		Assert.Equal("St06_MiniGame", up);
		// A lost mini-game: the stall owner offers it again.
		host.Press("St06_MiniGame.BtnStart");
		Wait(66);
		Assert.Equal("Chara_Kushiya 8", Line());
		Close();
		Tap("St06_Kushiya");
		Assert.Equal("St06_MiniGame", up);
		host.Press("St06_MiniGame.BtnStart");
		for(int i = 0; i < 12; i++) Round(mini);
		Wait(60);
		Assert.Equal("St06_Kushiya_Inside", up);
		Assert.Equal("Chara_Kushiya 6", Line());
		Close();
		Back();
		Tap("St06_Fan");
		Close();
		Back();
		// The fan must be selected before the smoke is tapped, or the "Stage 8" line does not
		// follow.
		Hold("item_fan_01");
		Tap("St06_Smoke");
		Wait(2.1f);
		Assert.Equal("Stage 8", Line());
		Close();
		Tap("St06_Change_Kushi_01");
		Tap("St06_Change_Kushi_04");
		Assert.Equal("Stage 12", Line());
		// After kushi 01 and 04 are swapped, the collider of kushi 02 is off, so it can no longer
		// be tapped.
		Assert.False(Obj("St06_Change_Kushi_02").GetComponent<Collider>().enabled);
		Close();
		// The stall view: the drawers, the lock over the second one, and the cook.
		Tap("St06_Kushiya");
		Assert.Equal("St06_Kushiya_Inside", up);
		Tap("St06_Drawer_Close_02");
		Assert.False(Active("St06_Drawer_Open_02"));
		// Each dial value is tapped on the button numbered one higher, so 0,0,2,2,2,3 taps 01, 01,
		// 03, 03, 03 and 04. The bottom limiter holds during the 1.6-second opening and is then
		// released.
		foreach(int dial in new[] { 0, 0, 2, 2, 2, 3 }) Tap("St06_Input_02_Input_Objs_0" + (dial + 1));
		Assert.True(game.btn.bottom_limiter);
		Wait(1.6f);
		Assert.False(game.btn.bottom_limiter);
		Assert.Equal("Common_01 6", Line());
		Tap("St06_Drawer_Close_01");
		Tap("St06_Dish");
		Close();
		Back();
		Assert.Equal("St06_Kushiya_Inside", up);
		Tap("St06_Drawer_Close_02");
		Tap("St06_Chop");
		Close();
		Back();
		Hold("item_chop_02");
		Tap("St06_Kushiya_Cook");
		// The paper bag is given after the first Next. Line() then waits for the rest of that line
		// to type out.
		Next();
		Assert.True(game.item.ItemHaving("item_paperbag_02"));
		Line();
		Close();
		Back();
		Room(1);
		Hold("item_paperbag_02");
		Tap("Sc01_Crows");
		Assert.Equal("Stage 16", Line());
		Close();
		Hold("item_paperbag_01");
		Tap("Sc01_Kanzashi");
		Assert.Equal("Item_02 0", Line());
		Close();
		Tap("St06_Kushiya");
		Assert.Equal("Event_02 0", Line());
		Next();
		Assert.True(Active("St06_Kushi_02"));
		Next();
		Assert.True(game.item.ItemHaving("item_pin_01"));
		Close();
		Back();
		Tap("St06_Ama");
		Next();
		Next();
		// Talking to Ama takes pin_01, and pin_02 is then held and given to her.
		Assert.False(game.item.ItemHaving("item_pin_01"));
		Close();
		Back();
		Hold("item_pin_02");
		Tap("St06_Ama");
		Assert.Equal("Event_03 0", Line());
		Close();
		Wait(2.1f);
		Assert.Equal("Event_03 10", Line());
		Close();
		Back();
		Hold("item_letter_01");
		Tap("St06_Kushiya");
		Wait(1.6f);
		Assert.Equal("Clear 0", Line());
		Close();
		Wait(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("ClearStage6"));
	}
}
