using UnityEngine;
using Xunit;

/// <summary>What every stage shares in GameManager: close-ups and gimmicks, menus, clear and after.</summary>
public class CommonTests : Play
{
	/// <summary>A tap on a scene object, then the 0.05 s that GameManager holds further taps.</summary>
	void Touch(string name)
	{
		Tap(name);
		// Twice the 0.05 s hold, so the next tap is never swallowed.
		Wait(0.1f);
	}

	[Fact]
	public void Gimmicks_OpenAndBackClosesThemSilently()
	{
		Load("Stage06", 6);
		Close();
		Touch("Sc00_Sink");
		Assert.Equal("Sc00_Sink", up);
		Assert.Contains("下段バナーUP", AdManager.Instance.shown);
		Touch("Sc00_Faucet_Close");
		Assert.True(Active("Sc00_Faucet_Open"));
		Touch("Sc00_Handle_Close");
		Assert.True(Active("Sc00_Handle_Open"));
		Assert.True(AudioController.IsPlaying("comm_water"));
		// Cleared, so the check below shows that back stopped the water, not that it never played.
		AudioController.sounds.Clear();
		Tap("Btn_Back");
		Assert.False(Active("Sc00_Faucet_Open"));
		Assert.False(Active("Sc00_Handle_Open"));
		Assert.Empty(AudioController.sounds);
		Assert.Equal(string.Empty, up);
		Assert.Contains("下段バナー", AdManager.Instance.shown);
		// The UP banner must be swapped for the plain one, not left beside it.
		Assert.DoesNotContain("下段バナーUP", AdManager.Instance.shown);
		Room(1);
		Touch("Sc01_Dust");
		Touch("Sc01_Garbage_Close");
		Assert.True(Active("Sc01_Garbage_Open"));
		Touch("Sc01_Garbage_Open");
		Assert.False(Active("Sc01_Garbage_Open"));
		Tap("Btn_Back");
		foreach(int room in new[] { 5, 7 })
		{
			// Rooms 5 and 7 share names, giving "Sc05_Drawer" and "Sc07_Drawer".
			string drawer = "Sc0" + room + "_Drawer";
			Room(room);
			Touch(drawer);
			Touch(drawer + "_Close");
			Assert.True(Active(drawer + "_Open"));
			Tap("Btn_Back");
			Assert.False(Active(drawer + "_Open"));
		}
	}

	[Fact]
	public void Gimmicks_StayShutInTheEarlyStages()
	{
		// The same taps as in Stage06, but here the gimmicks stay shut and a text line shows
		// instead.
		Load("Stage01", 6);
		Close();
		Touch("Sc00_Sink");
		Touch("Sc00_Faucet_Close");
		Assert.False(Active("Sc00_Faucet_Open"));
		Assert.Equal("Common_01 4", Line());
		Close();
		Tap("Btn_Back");
		Room(1);
		Wait(3);
		Close();
		Touch("Sc01_Dust");
		Touch("Sc01_Garbage_Close");
		Assert.Equal("Common_02 8", Line());
		Assert.False(Active("Sc01_Garbage_Open"));
	}

	[Fact]
	public void Taps_ReachNothingUnderTheBlackScreenOrABlocker()
	{
		Load("Stage01", 1);
		Tap("Btn_Menu");
		// Tapped at load under the black screen, so the menu must stay shut.
		Assert.False(Active("Menu_Panel"));
		Wait(5);
		// The intro's text holds the room; a text in a close-up holds the close-up.
		Tap("Sc00_Sink");
		Assert.Equal("TextUp", up);
		Close();
		Touch("Sc00_Sink");
		Touch("Sc00_Faucet_Close");
		// A plain tap while the faucet's text is up must not open the handle.
		Tap("Sc00_Handle_Close");
		Assert.Equal("Common_01 4", Line());
		Assert.False(Active("Sc00_Handle_Open"));
	}

	[Fact]
	public void Frog_SleepsWakesAndSleepsAgainOnAMove()
	{
		Load("Stage00", 6);
		Room(1);
		Touch("Sc01_TeaShop");
		Assert.True(AudioController.IsPlaying("st04_sleep"));
		Touch("Sc01_TeaCabinet");
		Assert.Equal("Sc01_Cabinet", up);
		Touch("Sc01_Cabinet_Close");
		// Waits past the cabinet's delay before its line is read.
		Wait(2.1f);
		Assert.Equal("Common_02 22", Line());
		Assert.Equal(1f, Obj("Sc01_Kaeru_03").GetComponent<SpriteRenderer>().color.a);
		Close();
		Tap("Btn_Back");
		Assert.Equal("Sc01_TeaShop", up);
		Touch("Sc01_Flog_Face");
		Assert.False(AudioController.IsPlaying("st04_sleep"));
		Wait(3);
		Assert.Equal(2, Obj("Sc01_Flog_Face").GetComponent<SpriteController>().GetNowSpriteNum());
		Assert.Equal("Character 2", Line());
		Close();
		Touch("Sc01_TeaCabinet");
		Assert.Equal("Character 14", Line());
		Close();
		Tap("Btn_Back");
		Tap("Btn_Right");
		// A room move puts the frog back to sleep: face collider on, body collider off, sprite 0.
		Assert.True(Obj("Sc01_Flog_Face").GetComponent<Collider>().enabled);
		Assert.False(Obj("Sc01_Flog").GetComponent<Collider>().enabled);
		Assert.Equal(0, Obj("Sc01_Flog_Face").GetComponent<SpriteController>().GetNowSpriteNum());
	}

	[Fact]
	public void WallSign_ShowsFourSecondsIntoTheWallBeforeStage5()
	{
		Load("Stage01", 6);
		Close();
		Room(4);
		Touch("Sc04_Move_02");
		Assert.Equal("Sc04_Wall", up);
		// 3.9 s and 4.1 s bracket the sign's four-second delay.
		Wait(3.9f);
		Assert.False(Active("Sc04_Wall_Sign_01"));
		Wait(0.2f);
		Assert.True(Active("Sc04_Wall_Sign_01"));
		Wait(2.6f);
		Assert.Equal("Common_02 4", Line());
		Close();
		Assert.False(Active("Sc04_Wall_Sign_01"));
	}

	[Fact]
	public void Fortuneteller_SwapsAfterStage3AndBackRestores()
	{
		Load("Stage06", 6);
		Close();
		Room(4);
		Touch("Sc04_Fortuneteller");
		// While the text runs the second figure replaces the first. Closing the text restores
		// them.
		Assert.False(game.screen.sc04_fortunereller[0].activeSelf);
		Assert.True(game.screen.sc04_fortunereller[1].activeSelf);
		Assert.Equal("Character 6", Line());
		Close();
		Assert.True(game.screen.sc04_fortunereller[0].activeSelf);
		Assert.False(game.screen.sc04_fortunereller[1].activeSelf);
		Assert.False(Active("Sc04_Door"));
		Assert.True(game.screen.sc01_osen.activeSelf);
	}

	[Fact]
	public void Menu_OpensAndClosesWithTheAdSwaps()
	{
		Load("Stage06", 6);
		Close();
		Tap("Btn_Menu");
		Assert.True(Active("Menu_Panel"));
		Assert.Contains("レクタングル", AdManager.Instance.shown);
		Assert.DoesNotContain("下段バナー", AdManager.Instance.shown);
		Assert.True(game.screen.blocker.activeSelf);
		Tap("Btn_Menu_Close");
		Assert.False(Active("Menu_Panel"));
		Assert.DoesNotContain("レクタングル", AdManager.Instance.shown);
		Assert.Contains("下段バナー", AdManager.Instance.shown);
		Assert.False(game.screen.blocker.activeSelf);
		// With ads_limiter set, the menu no longer swaps in the rectangle.
		game.ads_limiter = true;
		Tap("Btn_Menu");
		Assert.DoesNotContain("レクタングル", AdManager.Instance.shown);
	}

	[Theory]
	[InlineData("Stage06", "Next", "Stage07")]
	[InlineData("Stage08", "Next", "Result")]
	[InlineData("Stage06", "Retry", "Stage06")]
	[InlineData("Stage06", "Title", "Title")]
	[InlineData("Stage06", "Select", "Select")]
	[InlineData("Stage06", "Start", "Opening")]
	[InlineData("Stage06", "Omake", "Mini")]
	public void Clear_JointThenSceneMove(string stage, string move, string next)
	{
		Load(stage, 6);
		Close();
		host.Press("StageClear");
		// 1.1 s is past ClearShow's 1 s wait.
		Wait(1.1f);
		Assert.True(Active("Clear_Panel"));
		host.Press("ShowJoint");
		// 0.6 s is past the 0.5 s that ClearHide_A waits before hiding the panel.
		Wait(0.6f);
		Assert.False(Active("Clear_Panel"));
		Assert.True(Active("Joint_Panel"));
		// "Stage06".Substring(6) is "6", giving "stage_num_06".
		Assert.Equal("stage_num_0" + stage.Substring(6), Obj("Joint_Stage_Num").GetComponent<UISprite>().spriteName);
		host.Press("SceneMove", move);
		Assert.Equal(next, scene);
	}

	[Fact]
	public void Clear_JointKeepsTheClearDisplayInClearMode1()
	{
		// Set before Load, so the mode is in place when the stage starts.
		PlayerPrefs.SetInt("clear_mode", 1);
		Load("Stage06", 6);
		host.Press("StageClear");
		Wait(1.1f);
		host.Press("ShowJoint");
		Assert.True(Active("Clear_Panel"));
		Assert.True(Active("Joint_Panel"));
	}

	[Fact]
	public void Pause_ResumeBringsTheInterstitialBackOnlyInAStage()
	{
		// Counted from the current value, since the instance and its count carry over between
		// tests.
		int shown = AdInterstitial.Instance.shown_count;
		Load("Stage06", 6);
		Player.Pause(true);
		Assert.True(AudioController.paused);
		Player.Pause(false);
		Assert.False(AudioController.paused);
		Assert.Equal(shown + 1, AdInterstitial.Instance.shown_count);
		game.ads_limiter = true;
		Player.Pause(false);
		Assert.Equal(shown + 1, AdInterstitial.Instance.shown_count);
		// Outside a stage, resuming leaves the audio paused and shows no interstitial.
		Load("Mini", 5);
		Player.Pause(true);
		Player.Pause(false);
		Assert.True(AudioController.paused);
		Assert.Equal(shown + 1, AdInterstitial.Instance.shown_count);
	}
}
