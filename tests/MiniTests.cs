/*
 * Plays the skewer mini-game scene and the test stage through the Play helpers, from empty saved
 * data, checking what is shown after button presses, timed waits and skewer rounds. Each test
 * loads its scene and waits a few seconds of host time first, so that scene start has finished
 * before anything is asserted.
 */
using UnityEngine;
using Xunit;

/// <summary>The skewer mini-game scene and the tutorial stage.</summary>
public class MiniTests : Play
{
	/// <summary>
	/// Casts the manager to MiniManager, so it is valid only after the "Mini" scene is loaded.
	/// </summary>
	St06_MiniGame mini { get { return ((MiniManager)game).minigame; } }

	[Fact]
	public void Mini_TutorialButtonsSwap()
	{
		Load("Mini", 5);
		Assert.True(Active("Minigame_Tuto_Start"));
		Assert.False(Active("Tuto_Show"));
		// Each of the two buttons hides its own panel and shows the other, so the two objects are
		// always in opposite states.
		host.Press("BtnTutoClose");
		Assert.True(Active("Tuto_Show"));
		Assert.False(Active("Minigame_Tuto_Start"));
		host.Press("BtnTutoShow");
		Assert.False(Active("Tuto_Show"));
		Assert.True(Active("Minigame_Tuto_Start"));
	}

	/// <summary>
	/// norma is the clear count, and dish_5 and dish_6 are the scores from which the fifth and
	/// sixth dishes show. For BtnEazy, norma 12 shows 2 on norma_num[0] and 1 on norma_num[1], the
	/// fifth dish appears at score 6 and the sixth at 10.
	/// </summary>
	[Theory]
	[InlineData("BtnEazy", 12, 6, 10, "Clear_Eazy")]
	[InlineData("BtnNormal", 16, 0, 8, "Clear_Normal")]
	public void Mini_LevelWonShowsItsClearImage(string level, int norma, int dish_5, int dish_6, string image)
	{
		Load("Mini", 5);
		// The mini-game has no hint files: stage -1 starts with empty hints.
		host.Press("HintMenuShow");
		Assert.Equal(string.Empty, Obj("Hint_01").GetComponent<UILabel>().text);
		host.Press("HintMenuClose");
		host.Press(level);
		Assert.Equal("MiniGame", up);
		Assert.Equal(norma % 10, mini.norma_num[0].GetNowSpriteNum());
		Assert.Equal(norma / 10, mini.norma_num[1].GetNowSpriteNum());
		// A wrong round first, so the score's ones digit must stay 0.
		Round(mini, false);
		Assert.Equal(0, mini.score_num[0].GetNowSpriteNum());
		// Dish visibility is checked before each round, so it follows the score as it rises from 0
		// to norma minus one.
		for(int score = 0; score < norma; score++)
		{
			Assert.Equal(score >= dish_5, mini.dish_foods[4].activeSelf);
			Assert.Equal(score >= dish_6, mini.dish_foods[5].activeSelf);
			Round(mini);
		}
		Assert.Equal(norma % 10, mini.score_num[0].GetNowSpriteNum());
		Wait(70);
		Assert.True(Active(image));
		Assert.True(Active("Minigame_Tuto_Start"));
	}

	[Fact]
	public void Mini_LevelLostShowsTheFailSign()
	{
		Load("Mini", 5);
		host.Press("BtnHard");
		// Hard starts with the sixth dish already shown.
		Assert.True(mini.dish_foods[5].activeSelf);
		Round(mini);
		// One round is far below the target, so the 63.1-second wait runs the timer out and shows
		// the fail sign instead of a clear image.
		Wait(63.1f);
		Assert.True(Active("Minigame_Sign_02"));
		Wait(2);
		Assert.False(Active("Clear_Hard"));
		Assert.True(Active("Minigame_Tuto_Start"));
	}

	[Fact]
	public void Stage00_GetsAndUsesTheDummyThenClears()
	{
		Load("Stage00", 6);
		// With no item held, UseTest gives line "Common 0". After GetTest, the held dummy is used
		// up and gives "Common 6".
		host.Press("UseTest");
		Assert.Equal("Common 0", Line());
		Close();
		host.Press("GetTest");
		Assert.False(Active("Dummy"));
		Assert.Equal("item_dummy_01", up);
		Assert.Equal("Common 4", Line());
		Close();
		Tap("Btn_Back");
		Hold("item_dummy_01");
		host.Press("UseTest");
		Assert.False(game.item.ItemHaving("item_dummy_01"));
		Assert.Equal("Common 6", Line());
		Close();
		Tap("Btn_Back");
		AudioController.PlayMusic("stage");
		Tap("Sc00_Clear");
		Wait(1.1f);
		// Clearing stops the music, shows no ad, sets ClearStage0 and sends a single report with
		// stage=0.
		Assert.Equal(string.Empty, AudioController.music);
		Assert.Empty(AdManager.Instance.shown);
		Assert.Equal(1, PlayerPrefs.GetInt("ClearStage0"));
		Assert.Contains("stage=0", Assert.Single(server.reports));
		Assert.True(Active("Clear_Panel"));
	}
}
