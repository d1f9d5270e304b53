/*
 * Drives stage select. Awake unlocks stage buttons from saved clear keys. Start may show an
 * interstitial, then fades in to music, and a stage button press loads the scene named after that
 * button.
 */
using UnityEngine;
using System.Collections;
using AdExtension;

/// <summary>
/// ステージセレクト用スクリプト.
/// </summary>
public class SelectManager : GameManager
{
	public GameObject btn_home;
	public GameObject[] btn_stages;
	public GameObject[] btn_bases;

	protected override void Awake()
	{
		base.Awake();

		SelectInit();
	}

	protected override IEnumerator Start()
	{
		RandomSelectInst();

		AudioController.PlayMusic("opening");

		yield return StartCoroutine(ui.top_fade.FadeOut(2.0f, 1.0f));
	}

	// ステージセレクト.
	public void BtnStage(GameObject obj)
	{
		if (!btn.system_limiter)
		{
			AudioController.Play("btn_start");

			// A button named BtnStage03 yields "03", so the scene loaded is Stage03.
			string st_num = obj.name.Replace("BtnStage", string.Empty);

			StartCoroutine(SceneMove("Stage" + st_num, ui.top_fade.FadeIn(2.0f, 0.0f)));

			btn_home.GetComponent<Collider2D>().enabled = false;

			// The home collider and eight stage colliders are disabled so no further press can
			// start another scene move. btn_stages must hold at least eight entries.
			for (int i = 0; i < 8; i++)
				btn_stages[i].GetComponent<Collider2D>().enabled = false;
		}
	}

	// ステージセレクト画面でのインタースティシャルの判定.
	public void RandomSelectInst()
	{
		int show_rate = PlayerPrefs.GetInt("stselect_showrate", 100);

		// With int arguments Random.Range excludes 100, so the roll is 1 to 99. The default rate
		// of 100 always shows the ad, and a rate of 50 shows it on rolls 1 to 49.
		if (Random.Range(1, 100) < show_rate)
			AdInterstitial.Instance.StageSelectAdShow();
	}

	// ステージセレクト画面の初期化.
	private void SelectInit()
	{
		// ステージ01は常にアンロック状態.
		btn_stages[0].GetComponent<Collider2D>().enabled = true;
		btn_bases[0].GetComponent<UI2DSprite>().color = Color.white;

		// 次のステージをアンロック.
		for (int i = 0; i < 8; i++)
		{
			// Clear key i+1 unlocks button i+1. For example, ClearStage3 enables the fourth
			// button. The i < 7 check keeps ClearStage8 from indexing past the eighth button.
			if (PlayerPrefs.HasKey("ClearStage" + (i + 1)) && i < 7)
			{
				btn_bases[i + 1].GetComponent<UI2DSprite>().color = Color.white;
				btn_stages[i + 1].GetComponent<Collider2D>().enabled = true;
			}
		}
	}
}
