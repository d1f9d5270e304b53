using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Title, stage select, opening and the ending scene.</summary>
public class FrontTests : Play
{
	[Fact]
	public void Title_OpensTheAdPanelThenTheTitle()
	{
		// The ad panel opens before the title, and the Start button cannot be tapped until the
		// panel is closed.
		Load("Title", 0.1f);
		WebViewObject web = Obj("Actpackage").GetComponent<WebViewObject>();
		Assert.True(Active("Actpackage_Frame"));
		// The panel's address is the server base with its "nightmarket/" part removed, followed by
		// the actpackage query.
		Assert.Equal(server.BaseURL.Replace("nightmarket/", string.Empty) + "api/escape/actpackage.php?fid=10240&os=iphone&version=100&unique_id=", web.url);
		Assert.Equal(new[] { 75, 267, 75, 267 }, web.margins);
		Assert.False(Obj("Btn_Start").GetComponent<Collider2D>().enabled);
		host.Press("ActPackageClose");
		Assert.False(Active("Actpackage"));
		// Closing the panel is not enough to enable the title buttons; they take taps only after
		// about three seconds.
		Wait(3.1f);
		Assert.True(Obj("Btn_Start").GetComponent<Collider2D>().enabled);
		Assert.True(Obj("Btn_Policy").GetComponent<Collider2D>().enabled);
		Assert.False(Obj("Btn_Omake").GetComponent<Collider2D>().enabled);
		Assert.Equal("title", AudioController.music);
		Assert.Equal("smartphone", PlayerPrefs.GetString("use_terminal"));
	}

	[Theory]
	[InlineData(1, "Bad_End", "bad")]
	[InlineData(2, "Normal_End", "normal")]
	[InlineData(3, "True_End", "true")]
	public void Title_ShowsTheSavedEnding(int ending, string art, string music)
	{
		PlayerPrefs.SetString("CheckEnding", "true");
		PlayerPrefs.SetString("ending_flg", "true");
		// With title_events at "servercheck" the ad panel is never given an address, so the title
		// can be reached without closing it.
		PlayerPrefs.SetString("title_events", "servercheck");
		PlayerPrefs.SetInt("Ending", ending);
		// A 1536 by 2048 screen makes the title record "and_tablet", where the default screen
		// gives "smartphone".
		Screen.width = 1536;
		Screen.height = 2048;
		Load("Title", 3.2f);
		Assert.Null(Obj("Actpackage").GetComponent<WebViewObject>().url);
		Assert.True(Active(art));
		Assert.True(Obj("Btn_Omake").GetComponent<Collider2D>().enabled);
		Assert.False(Obj("Btn_Start").GetComponent<Collider2D>().enabled);
		Assert.Equal(music, AudioController.music);
		// Showing the ending resets ending_flg, so the art appears only on the first title after
		// an ending.
		Assert.Equal("false", PlayerPrefs.GetString("ending_flg"));
		Assert.Equal("and_tablet", PlayerPrefs.GetString("use_terminal"));
	}

	[Fact]
	public void Title_PolicyAndYakiuButtons()
	{
		PlayerPrefs.SetString("title_events", "servercheck");
		Load("Title", 3.2f);
		StringWriter console = new StringWriter();
		TextWriter stdout = Console.Out;
		// The policy button writes its link to the console. Restoring the old writer in finally
		// keeps a failed press from leaving later output in this buffer.
		Console.SetOut(console);
		try { host.Press("BtnPolicy"); } finally { Console.SetOut(stdout); }
		Assert.Contains("privacypolicy.html", console.ToString());
		host.Press("BtnYakiu");
		Assert.Equal(string.Empty, AudioController.music);
		Assert.True(AudioController.IsPlaying("st02_dog_01"));
		Assert.True(game.btn.system_limiter);
		Wait(1.1f);
		Assert.Equal(1f, Obj("Top_Fade").GetComponent<UIWidget>().alpha);
	}

	[Fact]
	public void Select_UnlocksBySavedClearsAndLoadsAStage()
	{
		// A clear of stage 6 unlocks stage 7, while stage 2 stays locked because stage 1 has no
		// saved clear.
		PlayerPrefs.SetInt("ClearStage6", 1);
		PlayerPrefs.SetInt("stselect_showrate", 100);
		Load("Select", 2.1f);
		Assert.Equal(1, AdInterstitial.Instance.shown_count - shown_before);
		Assert.True(Obj("BtnStage01").GetComponent<Collider2D>().enabled);
		Assert.False(Obj("BtnStage02").GetComponent<Collider2D>().enabled);
		Assert.True(Obj("BtnStage07").GetComponent<Collider2D>().enabled);
		Assert.Equal(Color.white, Obj("Btn_Bases_07").GetComponent<UI2DSprite>().color);
		// The tap on the locked stage 2 loads nothing. The tap on stage 7 disables every stage
		// button during the two-second load.
		Tap("BtnStage02");
		Tap("BtnStage07");
		Assert.False(Obj("BtnStage01").GetComponent<Collider2D>().enabled);
		Wait(2.1f);
		Assert.Equal("Stage07", scene);
	}

	/// <summary>
	/// xUnit builds a new class instance for each test, so every test reads its own starting
	/// interstitial count.
	/// </summary>
	int shown_before = AdInterstitial.Instance.shown_count;

	[Fact]
	public void Select_ShowsNoInterstitialAtRateZero()
	{
		PlayerPrefs.SetInt("stselect_showrate", 0);
		Load("Select");
		Assert.Equal(shown_before, AdInterstitial.Instance.shown_count);
	}

	[Fact]
	public void Opening_PlaysTwoScenesThenLoadsStage01()
	{
		Load("Opening", 5.1f);
		Assert.Equal("Opening 0", Line());
		Close();
		Wait(4.1f);
		Assert.True(Active("End_Backs_03"));
		Assert.Equal("Opening 10", Line());
		Close();
		Wait(2.1f);
		Assert.Equal("Stage01", scene);
	}

	[Theory]
	[InlineData(1, "Ending_01 0,Ending_01 4,Ending_01 14,Ending_01 24")]
	[InlineData(2, "Ending_02 0,Ending_02 6,Ending_02 12,Ending_02 16,Ending_02 30,Ending_02 32")]
	[InlineData(3, "Ending_03 0,Ending_03 4,Ending_03 12,Ending_03 18,Ending_03 24,Ending_03 28")]
	public void Ending_PlaysItsScenesToTheResult(int ending, string texts)
	{
		PlayerPrefs.SetInt("Ending", ending);
		Load("Ending", 5.1f);
		string seen = Line();
		// The cap of ten texts makes an ending that never reaches the result fail on the
		// comparison instead of looping forever.
		while(!Active("Result_Obj") && seen.Split(',').Length < 10)
		{
			Close();
			Wait(6.1f);
			// Once the result is up, its line is not added, so the expected strings hold only the
			// scene texts.
			if(!Active("Result_Obj")) seen += "," + Line();
		}
		Assert.Equal(texts, seen);
		Wait(5.1f);
		Assert.Equal("true", PlayerPrefs.GetString("CheckEnding"));
		foreach(string shown in new[] { "Ending_Logo", "Result_Review", "Result_Sns", "Btn_Stamp", "Btn_Home" }) Assert.True(Active(shown));
	}
}
