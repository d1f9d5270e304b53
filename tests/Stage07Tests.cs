/*
 * Plays Stage 7 from the intro to its clear, covering the door's keyboard word, the portrait
 * questions and the final move to screen 7.
 */
using UnityEngine;
using Xunit;

public class Stage07Tests : Play
{
	/// <summary>
	/// Waits 0.6 seconds before each answer tap and 1.1 seconds after the last, so each question
	/// has appeared and the result has been reached.
	/// </summary>
	void Answer(params int[] buttons)
	{
		foreach(int b in buttons) { Wait(0.6f); Tap("BtnAnswer_0" + b); }
		Wait(1.1f);
	}

	void Type(string word)
	{
		// Each character maps to a key object named Key_ plus that character, so only characters
		// with a key can be typed.
		foreach(char c in word) Tap("Key_" + c);
	}

	[Fact]
	public void Stage07_PlaysFromIntroToClear()
	{
		Load("Stage07", 6);
		Assert.Equal("Intro 0", Line());
		Close();
		Tap("St07_Guide");
		Next();
		Close();
		Tap("Btn_Back");
		Tap("St07_Andon");
		Assert.Equal("Stage 4", Line());
		Close();
		Hold("item_pass_01");
		Tap("St07_Door");
		Next();
		Assert.True(Active("Key_A"));
		// An empty word fails and brings the placeholder back; the next key clears it.
		Tap("Key_Check");
		Assert.Equal("Stage 12", Line());
		Assert.Equal("???", Obj("Keyboard_Input_Label").GetComponent<UILabel>().text);
		Close();
		Tap("St07_Door");
		Next();
		Type("ANDON");
		Assert.Equal("ANDON", Obj("Keyboard_Input_Label").GetComponent<UILabel>().text);
		Tap("Key_Check");
		Assert.Equal("St07_Gallery", up);
		Assert.Equal("Stage 10", Line());
		Close();
		Tap("Btn_Back");
		Tap("St07_Door");
		Wait(4.1f);
		Assert.False(Active("St07_Door"));
		Tap("St07_Ekaki");
		Next();
		Assert.True(Active("St07_Ekaki_Face_01"));
		Close();
		Hold("item_hair_01");
		Tap("St07_Ekaki");
		Next();
		Next();
		Assert.False(game.item.ItemHaving("item_hair_01"));
		Assert.True(Active("Questions_01"));
		// Answers 1, 1, 1 give line "Stage 16" and no portrait. Answers 2, 1, 2 give
		// item_portrait_01.
		Answer(1, 1, 1);
		Assert.Equal("Stage 16", Line());
		Close();
		Tap("Btn_Back");
		Tap("St07_Ekaki");
		Answer(2, 1, 2);
		Assert.True(game.item.ItemHaving("item_portrait_01"));
		Assert.Equal("Item 0", Line());
		Close();
		Tap("Btn_Back");
		Room(1);
		Hold("item_portrait_01");
		Tap("Sc01_Flog");
		Assert.Equal("Event_03 14", Line());
		Assert.True(Obj("Sc05_Move").activeSelf);
		Close();
		Room(5);
		Tap("Sc05_Move");
		Wait(4);
		// Sc05_Move, after its 4-second transition, sets the screen to 7 and starts the clear
		// text.
		Assert.Equal(7, game.screen.now_screen);
		Assert.Equal("Clear 0", Line());
		Close();
		Wait(1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("ClearStage7"));
	}
}
