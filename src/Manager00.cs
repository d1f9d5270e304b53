/*
 * Runs stage 00 on top of GameManager. Start waits for the base start and the screen fade, then
 * shows and fades in the top and bottom tool bars, and only then enables screen input and the move
 * tool. Gimmick hits, taps, back presses and location events call the base class first. The only
 * stage-specific case is a 3D object named Sc00_Clear, which starts the clear sequence.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ステージ00用スクリプト.
/// </summary>
public class Manager00 : GameManager
{
	private UI_Fade top_fade;
	private UI_Fade bottom_fade;

	public GameObject dummy;

	protected override void Awake()
	{
		base.Awake();

		// Both bar fades are cached and initialised in Awake, so they are ready before Start
		// activates the bars and fades them in.
		top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
		bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();
		top_fade.Init(0.0f);
		bottom_fade.Init(0.0f);
	}

	protected override IEnumerator Start()
	{
		yield return StartCoroutine(base.Start());

		yield return StartCoroutine(ui.top_fade.FadeOut(2.0f, 1.0f));

		ui.tool.top.obj.SetActive(true);
		ui.tool.bottom.obj.SetActive(true);

		// The top fade is not awaited. Both fades last 1 second, so waiting on the bottom one
		// keeps ScreenActive from running until both bars have faded in.
		StartCoroutine(top_fade.FadeIn(1.0f, 0.0f));
		yield return StartCoroutine(bottom_fade.FadeIn(1.0f, 0.0f));

		ScreenActive(true);
		ui.tool.move.obj.SetActive(true);
	}

	protected override void StageUpdate()
	{
		base.StageUpdate();
	}

	// ギミックによって実行.
	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
	{
		base.Gimmic(obj3d, obj2d);

		string name3d = string.Empty;
		string name2d = string.Empty;

		// 3Dオブジェクトについて.
		if (obj3d != null)
		{
			switch ((name3d = obj3d.name))
			{
			case "Sc00_Clear":
				StartCoroutine(StageClear());
				break;

			default:
				break;
			}
		}

		// 2Dオブジェクトについて
		if (obj2d != null)
		{
			switch ((name2d = obj2d.name))
			{
			default:
				break;
			}
		}
	}

	public override void TapBtnAction()
	{
		base.TapBtnAction();

		switch (ui.text.text_gimmic)
		{
		default:
			break;
		}
	}

	public override void BackBtnAction()
	{
		base.BackBtnAction();
	}

	// イベント.
	public override void LocationEvent(int screen_num)
	{
		base.LocationEvent(screen_num);

		switch (screen_num)
		{
		default:
			break;
		}
	}

	// 使い方テスト用.ダミーを取得する.
	public void GetTest()
	{
		// The dummy object is hidden and the upper screen is closed before the new item is shown
		// there.
		dummy.SetActive(false);
		ItemGet("item_dummy_01", true);
		UpscreenClose();
		UpscreenShow("item_dummy_01", "item");
		TextShow("Common", 4);
	}

	// 使い方テスト用.ダミー使用
	public void UseTest()
	{
		// The item is used only if item_state holds it. Otherwise nothing is consumed and text 0
		// of Common is shown instead.
		if (item.item_state.Contains("item_dummy_01"))
		{
			ItemUse("item_dummy_01");
			UpscreenShow("item_dummy_01", "upscreen");
			TextShow("Common", 6);
		}
		else
		{
			TextShow("Common", 0);
		}
	}

	public void InputAction01()
	{
	}

	public void InputClear01()
	{
	}
	public void InputFaild01()
	{
	}
}
