/*
 * Plays the opening scene. Start sets up items and the upper screen itself instead of calling the
 * base Start, then fades in to music and launches the first scene coroutine. The back button steps
 * through intro_flg. The first press plays the second scene, the second stops the music and moves
 * to Stage01, and any later press does nothing. Each scene fades objects with TweenAlpha, waits
 * two seconds between steps and ends by showing upper-screen text.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// オープニング用スクリプト.
/// </summary>
public class OpeningManager : GameManager
{
	private UI_Fade top_fade;
	private UI_Fade bottom_fade;

	public GameObject end_obj;
	public GameObject[] end_backs;        // 背景.
	public GameObject[] end_chara_01;    // キャラクタからみてオブジェクトの上に配置する物.
	public GameObject[] end_chara_02;    // キャラクタと同じレイヤーに配置する物.
	public GameObject[] end_chara_03;   // キャラクタからみてオブジェクトの下に配置する物.

	protected override void Awake()
	{
		base.Awake();

		top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
		bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();
		top_fade.Init(0.0f);
		bottom_fade.Init(0.0f);
	}

	protected override IEnumerator Start()
	{
		// 各項目初期化.
		item.InitItem();
		up_screen.InitUpscreen();

		// 背景イメージはここに.
		yield return new WaitForSeconds(1.0f);

		AudioController.PlayMusic("true");

		yield return StartCoroutine(ui.top_fade.FadeOut(2.0f, 1.0f));

		bottom_fade.gameObject.SetActive(true);

		ads_limiter = true;

		StartCoroutine(Opening_01());
	}

	/// <summary>
	/// This is left empty, so the base StageUpdate does not run here. Gimmic, TapBtnAction and
	/// LocationEvent below also skip their base calls.
	/// </summary>
	protected override void StageUpdate()
	{
	}

	// ギミックによって実行.
	protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
	{
		string name3d = string.Empty;
		string name2d = string.Empty;

		// 3Dオブジェクトについて.
		if (obj3d != null)
		{
			switch ((name3d = obj3d.name))
			{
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
		switch (ui.text.text_gimmic)
		{
		default:
			break;
		}
	}

	public override void BackBtnAction()
	{
		// 次のシーンへ.
		if (intro_flg == 0)
		{
			intro_flg = 1;
			StartCoroutine(Opening_02());
		}
		else if (intro_flg == 1)
		{
			intro_flg = 2;

			AudioController.StopMusic(2.0f);
			// The music stop and the top fade both take 2 seconds. The fade coroutine is handed to
			// SceneMove together with the target scene.
			StartCoroutine(SceneMove("Stage01", ui.top_fade.FadeIn(2.0f, 0.0f)));
		}
	}

	// イベント.
	public override void LocationEvent(int screen_num)
	{
		switch (screen_num)
		{
		default:
			break;
		}
	}

	// ステージのオープニング.
	private IEnumerator Opening_01()
	{
		// 表示タイミングが違うためここで実行.
		end_chara_02[3].SetActive(true);
		// end_chara_02 needs at least four entries, and Opening_02 needs at least three in
		// end_backs.
		end_chara_02[3].GetComponent<TweenAlpha>().PlayForward();

		yield return new WaitForSeconds(2.0f);

		yield return StartCoroutine(bottom_fade.FadeIn(0.01f, 0.0f));

		UpscreenShow("TextUp", "upscreen");
		TextShow("Opening", 0);
	}

	// ステージのエンディング.
	private IEnumerator Opening_02()
	{
		ui.tool.bottom.obj.SetActive(false);
		end_chara_02[3].GetComponent<TweenAlpha>().PlayReverse();

		// Waits out the 2-second reverse fade before the object is deactivated.
		yield return new WaitForSeconds(2.0f);

		end_chara_02[3].SetActive(false);
		end_backs[2].SetActive(true);
		end_backs[2].GetComponent<TweenAlpha>().PlayForward();

		yield return new WaitForSeconds(2.0f);

		ui.tool.bottom.obj.SetActive(true);

		UpscreenShow("TextUp", "upscreen");
		TextShow("Opening", 10);
	}
}
