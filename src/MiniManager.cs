/*
 * Runs the mini-game scene on top of the shared GameManager flow, driving a St06_MiniGame
 * component through level buttons and its result callbacks. Awake resets both fade components.
 * Start waits for the base setup, fades the top screen, then opens the pre-game confirmation panel
 * with taps enabled. Each level button records mini_level and writes the time limit, target and
 * dish values into the mini-game, then calls InitGame before BtnStart. MiniGameClear and
 * MiniGameFaild both close the upscreen and banner that the buttons opened, and both end by
 * reopening the confirmation panel so a level can be picked again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class MiniManager : GameManager
{
    private UI_Fade top_fade;
    private UI_Fade bottom_fade;

    public St06_MiniGame minigame;
    /// <summary>
    /// Holds the last chosen level: 1, 2 or 3. It stays -1 until a level button is pressed, and
    /// ChangeBack reads it to pick which clear image to show.
    /// </summary>
    private int mini_level = -1;

    public GameObject clear_eazy;
    public GameObject clear_normal;
    public GameObject clear_hard;

    public GameObject tuto_show;

    protected override void Awake()
    {
        base.Awake();

        // アニメータ取得
        top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
        // Both fade components come from the UI tool objects, so ui must already be set up by
        // base.Awake before these lines run.
        bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();

        // フェーダー初期化
        top_fade.Init(0);
        bottom_fade.Init(0);
    }

    // Start is called before the first frame update
    protected override IEnumerator Start()
    {
        // Waiting for the base Start lets the shared scene setup finish before the fade and the
        // confirmation panel run.
        yield return StartCoroutine(base.Start());

        // フェードインからスタート
        yield return StartCoroutine(ui.top_fade.FadeOut(2.0f, 1.0f));

        // ミニゲーム前の確認画面
        minigame.tuto_start.SetActive(true);
        // ミニゲーム前のタップイベント確保
        ScreenActive(true);
    }

    protected override void StageUpdate()
    {
        base.StageUpdate();
    }

    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);

        // 共通変数
        string chk_3d = string.Empty;
        string chk_2d = string.Empty;

        // 3Dの有無
        if (obj3d != null)
        {
            // タップしたオブジェクトの名前から処理を割り振り
            chk_3d = obj3d.name;
            switch (chk_3d)
            {
                // Only a tapped 3D object named "Sc00_Clear" triggers an action; any other name
                // falls through to default and is ignored.
                case ("Sc00_Clear"):

                    // お題をクリアして次のお題を開始
                    StartCoroutine(StageClear());
                    break;
                default:
                    break;
            }
        }

        // 2Dの有無
        if (obj2d != null)
        {
            // タップしたオブジェクトの名前から処理を割り振り
            chk_2d = obj2d.name;
            switch (chk_2d)
            {
                // No 2D names are handled, so every 2D tap does nothing here.
                default:
                    break;
            }
        }
    }

    // このシーンのボタンイベント(ボタンコンポーネントがアタッチできない場合に使用)
    // 同時にテキストコンポーネントの入力イベントとしても呼出（テキスト情報によって処理切り分け）
    public override void TapBtnAction()
    {
        base.TapBtnAction();

        // UIのオブジェクト名チェック
        switch (ui.text.text_gimmic)
        {
            default:
                break;
        }
    }

    // このシーンのバックボタンイベント
    public override void BackBtnAction()
    {
        base.BackBtnAction();
    }

    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);

        switch (screen_num)
        {
            default:
                break;
        }
    }

    // ミニゲームクリア
    public void MiniGameClear()
    {
        // ゲームクリア画面出力
        StartCoroutine(ChangeBack());
    }

    // ミニゲーム失敗
    public void MiniGameFaild()
    {
        // アップスクリーンとバナー削除
        UpscreenClose();
        // Hides the upscreen and banner that the level button showed, before the confirmation
        // panel is reopened.
        AdsBanner(false);

        // ミニゲーム前の確認画面を出力
        minigame.tuto_start.SetActive(true);
    }

    public void BtnEazy()
    {
        // 決定音
        AudioController.Play("btn_cancel");

        // クリック確認用にアップスクリーンと広告を出力
        UpscreenShow("MiniGame", "upscreen");
        AdsBanner(true);

        // カードを配置してミニゲーム開始
        mini_level = 1;
        // The values are written before InitGame so the new round starts with this level's
        // settings; Eazy sets a target of 12 with dish values 6 and 10.
        minigame.timer_limit = 60;
        minigame.game_norma = 12;
        minigame.add_dish_01 = 6;
        minigame.add_dish_02 = 10;
        minigame.InitGame();
        minigame.BtnStart();
    }

    public void BtnNormal()
    {
        // 決定音
        AudioController.Play("btn_cancel");

        // クリック確認用にアップスクリーンと広告を出力
        UpscreenShow("MiniGame", "upscreen");
        AdsBanner(true);

        // カードを配置してミニゲーム開始
        mini_level = 2;
        // Normal raises the target to 16 and sets the dish values to 0 and 8.
        minigame.timer_limit = 60;
        minigame.game_norma = 16;
        minigame.add_dish_01 = 0;
        minigame.add_dish_02 = 8;
        minigame.InitGame();
        minigame.BtnStart();
    }

    public void BtnHard()
    {
        // 決定音
        AudioController.Play("btn_cancel");

        // クリック確認用にアップスクリーンと広告を出力
        UpscreenShow("MiniGame", "upscreen");
        AdsBanner(true);

        // カードを配置してミニゲーム開始
        mini_level = 3;
        // Hard raises the target to 20 and sets both dish values to 0.
        minigame.timer_limit = 60;
        minigame.game_norma = 20;
        minigame.add_dish_01 = 0;
        minigame.add_dish_02 = 0;
        minigame.InitGame();
        minigame.BtnStart();
    }

    // 操作説明表示
    public void BtnTutoShow()
    {
        // 決定音
        AudioController.Play("btn_cancel");

        // 操作説明ボタンを非表示、操作説明を表示
        tuto_show.SetActive(false);
        minigame.tuto_start.SetActive(true);
    }

    // 操作説明非表示
    public void BtnTutoClose()
    {
        // 決定音
        AudioController.Play("btn_cancel");

        // 操作説明ボタンを表示、操作説明を非表示
        tuto_show.SetActive(true);
        minigame.tuto_start.SetActive(false);
    }

    // ゲームクリア画面
    public IEnumerator ChangeBack()
    {
        // アップスクリーンとバナー削除
        UpscreenClose();
        AdsBanner(false);

        // 結果表示までを少し待機
        yield return new WaitForSeconds(0.5f);

        // トップスクリーンをフェードアウト
        yield return StartCoroutine(ui.top_fade.FadeIn(2.0f, 0.0f));

        // ゲームクリア画像
        switch (mini_level)
        {
            // If mini_level is still -1, no case matches and none of the three clear images is
            // changed.
            case 1:
                clear_eazy.SetActive(true);
                clear_normal.SetActive(false);
                clear_hard.SetActive(false);
                break;
            case 2:
                clear_eazy.SetActive(false);
                clear_normal.SetActive(true);
                clear_hard.SetActive(false);
                break;
            case 3:
                clear_eazy.SetActive(false);
                clear_normal.SetActive(false);
                clear_hard.SetActive(true);
                break;
        }
        // 演出のために少し待機
        yield return new WaitForSeconds(1.0f);

        // トップスクリーンをフェードインさせる
        yield return StartCoroutine(ui.top_fade.FadeOut(2.0f, 1.0f));

        yield return new WaitForSeconds(1.0f);
        // After the clear image and both fades, the confirmation panel reopens so another level
        // can be chosen.
        minigame.tuto_start.SetActive(true);
    }
}
