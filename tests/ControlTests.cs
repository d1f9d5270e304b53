using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The stage controls: the move buttons, the limiters, the text, the items and the hints.</summary>
public class ControlTests : Play
{
	string MoveButtons()
	{
		// One letter per button: "-RC" means left hidden, right and centre shown.
		return (Active("Btn_Left") ? "L" : "-") + (Active("Btn_Right") ? "R" : "-") + (Active("Btn_Center") ? "C" : "-");
	}

	/// <summary>
	/// The default 1.8 s lets a move finish. The quick moves into and out of room 5 pass 0.1 s.
	/// </summary>
	void Arrive(string button, int room, string buttons, float seconds = 1.8f)
	{
		Tap(button);
		Wait(seconds);
		Assert.Equal(room, game.screen.now_screen);
		Assert.Equal(buttons, MoveButtons());
		Assert.True(Active("Screen_0" + room));
	}

	[Fact]
	public void Moves_ShowTheButtonsThatLocationMoveAccepts()
	{
		Load("Stage06", 6);
		Close();
		Assert.Equal("---", MoveButtons());
		Arrive("Sc00_Move", 1, "-RC");
		Arrive("Btn_Right", 2, "L--");
		Arrive("Btn_Left", 1, "-RC");
		Arrive("Btn_Center", 0, "---");
		Arrive("Sc00_Move", 1, "-RC");
		Arrive("Btn_Right", 2, "L--");
		// Only the move from room 2 to room 3 plays the door sound. The move to room 4 plays the
		// long one.
		Assert.False(AudioController.IsPlaying("btn_move_door"));
		Arrive("Sc02_Move_01", 3, "--C");
		Assert.True(AudioController.IsPlaying("btn_move_door"));
		Arrive("Btn_Center", 2, "L--");
		Arrive("Sc02_Move_02", 4, "--C");
		Assert.True(AudioController.IsPlaying("btn_move_long"));
		Assert.False(Active("St06_Kemari_01"));
		Arrive("Sc04_Move_01", 5, "--C", 0.1f);
		Arrive("Btn_Center", 4, "--C", 0.1f);
		Arrive("Sc04_Move_02", 6, "--C");
		Arrive("Btn_Center", 4, "--C");
		Arrive("Sc04_Move_01", 5, "--C", 0.1f);
		Arrive("Sc05_Move", 7, "--C");
		Arrive("Btn_Center", 5, "--C");
	}

	[Fact]
	public void Limiters_HoldTheBarsUntilTheStageClearsThem()
	{
		Load("Stage06", 6);
		Close();
		Room(1);
		// This input sets both limiters, so every bar tap below must be ignored.
		Tap("St06_Input_02_Input_Objs_01");
		Assert.True(game.btn.top_limiter && game.btn.bottom_limiter);
		Tap("Btn_Right");
		Assert.Equal(1, game.screen.now_screen);
		Tap("Btn_Menu");
		Assert.False(Active("Menu_Panel"));
		Tap("Btn_Hint");
		Assert.False(Active("Hint_Panel"));
		Tap("Item_Box_01");
		Assert.Equal(string.Empty, game.item.item_state);
		// After 0.6 s the stage has released the limiters, so the same taps now work.
		Wait(0.6f);
		Assert.False(game.btn.bottom_limiter);
		Tap("Btn_Right");
		Assert.Equal(2, game.screen.now_screen);
		Tap("Btn_Menu");
		Assert.True(Active("Menu_Panel"));
		Tap("Btn_Menu_Close");
		// The text and back buttons: held by the bottom limiter as well.
		Tap("St06_Guide");
		// Set by hand, so the text and back buttons are checked against the bottom limiter alone.
		game.btn.bottom_limiter = true;
		Tap("Btn_Text");
		Assert.False(game.ui.text.text_completed);
		Line();
		Tap("Btn_Back");
		Assert.Equal("TextUp", up);
		// Only once all limiters are released does back close the text.
		game.btn.AllBtnLimiter(false);
		Tap("Btn_Back");
		Assert.Equal(string.Empty, up);
	}

	[Fact]
	public void Text_AdvancesLineByLineAndFiresTheGimmickOnce()
	{
		Load("Stage07", 6);
		Close();
		Tap("St07_Ekaki");
		// The tap shows only the first character. 0.2 s at 0.05 s per character adds about four
		// more.
		Assert.Equal("C", text);
		Wait(0.2f);
		Assert.InRange(text.Length, 2, 12);
		Assert.False(game.ui.text.text_completed);
		// A tap while typing completes the line instead of advancing.
		Tap("Btn_Text");
		Assert.Equal("Chara_Ekaki 0", text);
		Assert.True(game.ui.text.text_completed);
		Wait(1);
		Assert.Equal("Chara_Ekaki 0", text);
		Tap("Btn_Text");
		Assert.Equal("ekaki_01", game.ui.text.text_gimmic);
		Assert.True(Active("St07_Ekaki_Face_01"));
		// Hidden by hand, so the next tap shows the gimmick does not fire again.
		Obj("St07_Ekaki_Face_01").SetActive(false);
		Tap("Btn_Text");
		Assert.Equal("Chara_Ekaki 1", text);
		Assert.False(Active("St07_Ekaki_Face_01"));
	}

	[Fact]
	public void Text_EndOfAnEventTurnsTheButtonToBack()
	{
		Load("Stage07", 6);
		Close();
		Tap("St07_Ama");
		Assert.Equal("TextUp", up);
		Assert.True(Active("Btn_Text"));
		// The blocker stands while lines remain and drops once the last line is shown.
		Assert.True(game.up_screen.blocker.activeSelf);
		Line();
		Assert.True(Active("Btn_Back"));
		Assert.False(Active("Btn_Text"));
		Assert.False(game.up_screen.blocker.activeSelf);
		Tap("Btn_Back");
		Assert.False(Active("Text_Frame"));
		Assert.Equal(string.Empty, up);
		// Back clears now_event, so no text is left pending.
		Assert.Null(game.ui.text.now_event);
	}

	[Fact]
	public void Text_SpeakerSetsPortraitColourAndPivot()
	{
		Load("Stage07", 6);
		Assert.Equal(UIWidget.Pivot.TopLeft, Obj("Text_Label").GetComponent<UIWidget>().pivot);
		Assert.True(Active("Chara_Ototo"));
		Assert.Equal(Color.white, Obj("Text_Label").GetComponent<UILabel>().color);
		Close();
		Tap("St07_Guide");
		Assert.True(Active("Chara_Guide"));
		Assert.False(Active("Chara_Ototo"));
		// The guide speaks in light blue, right-pivoted, with the portrait at x = 2.
		Assert.Equal(new Color(0.6f, 0.8f, 1f), Obj("Text_Label").GetComponent<UILabel>().color);
		Assert.Equal(UIWidget.Pivot.TopRight, Obj("Text_Label").GetComponent<UIWidget>().pivot);
		Assert.Equal(2f, Obj("Chara_Guide").transform.localPosition.x);
	}

	[Fact]
	public void Items_SelectZoomAndUse()
	{
		Load("Stage01", 6);
		Close();
		Tap("Item_Box_01");
		Assert.Equal("item_firework_01", game.item.item_state);
		Tap("St01_Ototo_01");
		Assert.Equal("Stage 0", Line());
		Close();
		// The first tap selects the item. A second tap on the same box zooms it.
		Tap("Item_Box_01");
		Tap("Item_Box_01");
		Assert.Equal("item_firework_01", up);
		Assert.Equal("item_firework_01 description", text);
		Assert.True(Active("Btn_Back"));
		Tap("Btn_Back");
		Assert.Equal(string.Empty, up);
		// A zoom while the last line is still typing: back closes the text, then the zoom.
		Tap("Sc00_Poster");
		Wait(1.05f);
		Assert.False(game.ui.text.text_completed);
		Tap("Item_Box_01");
		Tap("Item_Box_01");
		Assert.Equal("item_firework_01 description", text);
		// Shows the earlier line's typing no longer writes over the description.
		Wait(1);
		Assert.Equal("item_firework_01 description", text);
		Tap("Btn_Back");
		Assert.Null(game.ui.text.now_event);
		Tap("Btn_Back");
		Assert.Equal(string.Empty, up);
		Wait(2.5f);
		Close();
		Hold("item_firework_01");
		Tap("St01_Neko_01");
		Assert.False(game.item.ItemHaving("item_firework_01"));
		Assert.Equal(string.Empty, game.item.item_state);
		Assert.Equal("Item_01 0", Line());
	}

	[Fact]
	public void Items_GoToTheFirstEmptyBoxAndLeaveWhenUsed()
	{
		Load("Stage07", 6);
		Close();
		game.ItemGet("item_fan_01");
		game.ItemGet("item_dish_01");
		// Items fill from the first empty box, after the item_hair_01 the stage already holds.
		Assert.Equal(new[] { "item_hair_01", "item_fan_01", "item_dish_01" }, game.item.box_state.Take(3));
		Assert.Equal("item_fan_01", Obj("Item_Box_02").GetComponent<UISprite>().spriteName);
		Hold("item_fan_01");
		game.ItemUse("item_fan_01");
		Assert.False(game.item.ItemHaving("item_fan_01"));
		Assert.Equal(string.Empty, game.item.item_state);
		Assert.Equal(string.Empty, Obj("Item_Box_02").GetComponent<UISprite>().spriteName);
		// The freed second box is the first empty one, so the new item goes there.
		game.ItemGet("item_chop_02");
		Assert.Equal("item_chop_02", game.item.box_state[1]);
		Hold("item_dish_01");
		// Tapping an empty box drops the held item.
		Tap("Item_Box_06");
		Assert.Equal(string.Empty, game.item.item_state);
		// While a text is running the boxes take no taps.
		Tap("St07_Guide");
		Tap("Item_Box_01");
		Assert.Equal(string.Empty, game.item.item_state);
		Tap("Btn_Text");
		Tap("Btn_Text");
		Tap("Btn_Text");
		Line();
		Assert.True(Active("Btn_Back"));
		Tap("Item_Box_01");
		Assert.Equal("item_hair_01", game.item.item_state);
	}

	[Fact]
	public void Hints_ShowTheDownloadedTextsByTab()
	{
		Load("Stage07", 6);
		Close();
		Tap("Btn_Hint");
		Assert.True(Active("Hint_Panel"));
		Assert.Contains("上段レクタングル", AdManager.Instance.shown);
		Assert.DoesNotContain("下段バナー", AdManager.Instance.shown);
		Assert.Equal("Stage 7 hint01", Obj("Hint_01").GetComponent<UILabel>().text);
		Assert.Equal("Stage 7 hint02", Obj("Hint_02").GetComponent<UILabel>().text);
		Assert.Equal("Stage 7 answer", Obj("Hint_Answer").GetComponent<UILabel>().text);
		Assert.True(Active("Hint_01"));
		// Tab 2 is the answer.
		host.Press("HintTabChange", "2");
		Assert.True(Active("Hint_Answer"));
		Assert.False(Active("Hint_01"));
		host.Press("HintMenuClose");
		Assert.False(Active("Hint_Panel"));
		Assert.Contains("下段バナー", AdManager.Instance.shown);
		// The labels were filled on opening, so the flag is set.
		Assert.True(game.ui.hint.OnceMolding[0]);
	}
}
