/*
 * Runs stage 07 by reacting to three inputs: taps on 3D objects, matched by name, tags from the
 * text-advance button, and screen changes. Progress is kept in the event_* counters, in the
 * `clear_flg` and `intro_flg` flags, and in which items the player holds. Most talk handlers show
 * one line before the player holds `item_portrait_01` and another line after. There are two
 * puzzles. The lantern text puzzle reports back through `InputClear01` and `InputFaild01`. The
 * portrait quiz asks three questions in turn through `answer_cnt`. Entering screen 7 starts the
 * clear sequence, and after that the back button leads to stage clear.
 */
using System.Collections;
using UnityEngine;

public class Manager07 : GameManager
{
    // 画面フェード用
    private UI_Fade top_fade = null;
    private UI_Fade bottom_fade = null;

    // ギミック用
    public GameObject[] st07_door;
    /// <summary>
    /// While this is active and the portrait is held, tapping the frog swaps it for `sc05_move`.
    /// </summary>
    public GameObject st07_meeting;
    public GameObject sc05_move;

    /// <summary>
    /// Two drawer states, with index 0 open and index 1 closed; St07_Pass_Filp always sets them
    /// opposite to each other.
    /// </summary>
    public GameObject[] st07_pass_filp;

    public GameObject st07_kushi;
    public GameObject st07_osen;

    public GameObject st07_andon;

    /// <summary>
    /// Two alternate faces of the painting. The "ekaki" tags choose none, index 0 or index 1.
    /// </summary>
    public GameObject[] st07_ekaki_face;

    public GameObject st07_cat_face;

    // イベント値
    private int event_ototo = 0;
    private int event_guide = 0;
    /// <summary>
    /// 0 means the lantern is not yet explained, 1 means the pass or the text puzzle is needed, and
    /// 2 means the puzzle is solved and the door opens.
    /// </summary>
    private int event_andon = 0;

    /// <summary>
    /// 0 means the painter has not been met, 1 means the hair ornament is needed, 2 means the
    /// portrait quiz is open, and 3 means the quiz is solved.
    /// </summary>
    private int event_ekaki = 0;

    // 入力専用
    public GameObject st07_input_01_obj;
    public GameObject st07_input_02_obj;

    /// <summary>
    /// Towel and eyes hold the sprite indexes picked by the first two answers. The number of active
    /// whiskers comes from the third answer.
    /// </summary>
    public SpriteController st07_towel;
    public SpriteController st07_eyes;
    public GameObject[] st07_whisker;

    public UILabel question_label;
    public UILabel[] answer_label;
    public GameObject[] questions;

    /// <summary>
    /// Indexed by `answer_cnt`, so each of these four arrays needs at least three entries, for
    /// questions 0 to 2.
    /// </summary>
    public string[] question_text;
    public string[] answer_text_01;
    public string[] answer_text_02;
    public string[] answer_text_03;

    /// <summary>
    /// Which quiz question is current (0 to 2). It goes back to 0 only in InputFaild02.
    /// </summary>
    public int answer_cnt = 0;

    /// <summary>
    /// Takes the UI_Fade components from both toolbars and initialises them at 0, ready for the
    /// fade-in in Start.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // フェードを拾う
        top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
        bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();
        // フェードの初期化
        top_fade.Init(0f);
        bottom_fade.Init(0f);
    }

    /// <summary>
    /// Waits for the base setup, gives the starting hair ornament, fades the whole screen over 2
    /// seconds, then shows the toolbars and fades them in before the intro text.
    /// </summary>
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
        // 初期所持アイテム設定
        ItemGet("item_hair_01", false);
        // 常時設置物の描画
        st07_kushi.SetActive(true);
        // 1秒待ってからフェードアウト
        yield return StartCoroutine(ui.top_fade.FadeOut(2.0f));
        // Toolバーの表示
        ui.tool.top.obj.SetActive(true);
        ui.tool.bottom.obj.SetActive(true);
        // フェードインを開始
        StartCoroutine(top_fade.FadeIn());
        // The top fade is started without waiting, so both bars fade together. Execution continues
        // when the bottom fade finishes.
        yield return StartCoroutine(bottom_fade.FadeIn());
        // 画面操作可能にする
        AdsBanner(true);
        // Input is enabled only once the toolbars have finished fading in.
        ScreenActive(true);
        // 初期セット
        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro");
        yield break;
    }

    protected override void StageUpdate()
    {
        base.StageUpdate();
    }

    /// <summary>
    /// Dispatches on the tapped object's name. The 2D switch has only a default branch, so 2D taps
    /// do nothing here beyond the base call.
    /// </summary>
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);
        string tap_obj = string.Empty;
        string click_obj = string.Empty;

        /////////////
        // 3Dクリック
        /////////////
        if (obj3d != null)
        {
            tap_obj = obj3d.name;

            switch (tap_obj)
            {
                // 案内人
                case "St07_Guide":
                    GuideTalk();
                    break;

                // オトトあそび
                case "St07_Ototo":
                    OtotoTalk();
                    break;

                // 櫛屋
                case "St07_Kushiya":
                    KushiyaTalk();
                    break;

                // 天井画
                case "St07_Ama":
                    AmaTalk();
                    break;

                // 行燈看板
                case "St07_Osen":
                    OsenTalk();
                    break;

                // 立てない着物
                case "Sc01_Stand":
                    StandTalk();
                    break;

                // 古い簪
                case "Sc01_Kanzashi":
                    KanzashiTalk();
                    break;

                // 占い師の話
                case "Sc04_Fortuneteller":
                    FortunetellerTalk();
                    break;

                // 木彫りのカエル
                case "Sc01_Flog":
                    FrogTalk();
                    break;

                // 鴉
                case "Sc01_Crows":
                    CrowTalk();
                    break;

                // ヤジリと狛犬の絵
                case "St07_Ekaki":
                    EkakiTalk();
                    break;

                // 行灯
                case "St07_Andon":
                    AndonTalk();
                    break;

                // 鍵の引き出し
                case "St07_Pass_01":
                    // Pass_01 closes the drawer and Pass_02 opens it. Both play the sound.
                    St07_Pass_Filp(false);
                    break;

                // 鍵の引き出し
                case "St07_Pass_02":
                    // テキストが開けっ放しの場合は閉める
                    TextClose();
                    St07_Pass_Filp(true);
                    break;

                // 扉
                case "St07_Door":
                    // 行灯を表示する
                    st07_andon.GetComponent<SpriteRenderer>().enabled = true;

                    // The first two steps match AndonTalk. Once the lantern puzzle is solved (2),
                    // tapping the door opens it instead.
                    if(event_andon == 0)
                    {
                        event_andon = 1;
                        UpscreenClose();
                        UpscreenShow("TextUp", "upscreen");
                        TextShow("Stage", 4);
                    }
                    else if(event_andon == 1)
                    {
                        UsePass();
                    }
                    else if(event_andon == 2)
                    {
                        StartCoroutine(OpenLockDoor());
                    }
                    break;

                // ギャラリールーム
                case "St07_Gallery":
                    // The gallery message is shown only until the lantern puzzle is solved.
                    if (event_andon != 2)
                    {
                        TextShow("Stage", 20);
                    }
                    break;

                // 会議室
                case "St07_Meeting":
                    UpscreenShow("TextUp", "upscreen");
                    TextShow("Common_01", 8);
                    break;

                default:
                    break;
            }
        }


        /////////////
        // 2Dクリック
        /////////////
        if (obj2d != null)
        {
            click_obj = obj2d.name;

            switch (click_obj)
            {
                default:
                    break;
            }
        }
    }

    public override void TapBtnAction()
    {
        base.TapBtnAction();

        // Tags set by the text just advanced. Each tag runs the side effect that belongs to that
        // line.
        switch (ui.text.text_gimmic)
        {
            // パスゲット
            case "get_pass":
                GetPass();
                break;

            // 絵画笑顔
            case "ekaki":
                // Hides both alternate faces, leaving the base painting.
                st07_ekaki_face[0].SetActive(false);
                st07_ekaki_face[1].SetActive(false);
                break;
            // 絵画普通
            case "ekaki_01":
                st07_ekaki_face[0].SetActive(true);
                st07_ekaki_face[1].SetActive(false);
                break;
            // 絵画無
            case "ekaki_02":
                st07_ekaki_face[0].SetActive(false);
                st07_ekaki_face[1].SetActive(true);
                break;

            // 髪飾りを使用する
            case "use_hair":
                ItemUse("item_hair_01");
                break;

            // 行燈の文字入力
            case "ShowKeyBoard":
                // Input stays blocked while the lantern keyboard is open; InputClear01 or
                // InputFaild01 turns it back on.
                EventMode(true);
                st07_input_01_obj.SetActive(true);
                break;

            // 猫絵画笑顔
            case "cat_01":
                st07_cat_face.SetActive(false);
                break;
            // 猫絵画笑顔
            case "cat_02":
                st07_cat_face.SetActive(true);
                break;
            // 肖像画入力
            case "first_quest":
                // Same steps as the `event_ekaki == 2` branch of EkakiTalk: clears the whiskers,
                // hides the toolbars and shows the question for the current `answer_cnt`.
                st07_whisker[0].SetActive(false);
                st07_whisker[1].SetActive(false);
                ui.tool.top.obj.SetActive(false);
                ui.tool.bottom.obj.SetActive(false);
                st07_input_02_obj.SetActive(true);
                StartCoroutine(InputEvent02());
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Each check is independent, so one back press can do several of these at once: start stage
    /// clear, close the drawer, hide the comb and hide the lantern sprite.
    /// </summary>
    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // クリア後はステージクリアへ
        if (clear_flg == 1)
        {
            StartCoroutine(StageClear());
        }
        // 引き出しを閉じる
        if (st07_pass_filp[0].activeSelf)
        {
            // Passes sound=false, so closing the drawer with the back button is silent.
            St07_Pass_Filp(false, false);
        }
        // 櫛を消す
        if (st07_kushi.activeSelf)
        {
            st07_kushi.SetActive(false);
        }
        // 行灯を消す
        if (st07_andon.GetComponent<SpriteRenderer>().enabled)
        {
            st07_andon.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Screen 4 shows the `st07_osen` sign only on the first visit, using `intro_flg`. Screen 7
    /// starts the clear sequence once.
    /// </summary>
    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);

        switch (screen_num)
        {
            case 4:
                if (intro_flg == 0)
                {
                    intro_flg = 1;
                    st07_osen.SetActive(true);
                }
                break;

            case 7:
                // ClearEvent sets `clear_flg` at once, so going back to screen 7 does not start it
                // again.
                if (clear_flg == 0)
                {
                    StartCoroutine(ClearEvent());
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// アイテム取得
    /// </summary>
    public void GetPass()
    {
        ItemGet("item_pass_01");
        UpscreenChange("item_pass_01", "item");
    }

    /// <summary>
    /// オトトポートレート取得
    /// </summary>
    public void GetPortrait()
    {
        // Also sets `event_ototo` to 1, so OtotoTalk skips its first-meeting line afterwards.
        event_ototo = 1;
        item.ItemBtnActive(false);
        ItemGet("item_portrait_01");
        UpscreenClose();
        UpscreenShow("St07_Portrait", "item");
        TextShow("Item", 0);
    }

    /// <summary>
    /// テストアイテムの使用
    /// </summary>
    public void UseTest()
    {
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

    /// <summary>
    /// パスの使用
    /// </summary>
    public void UsePass()
    {
        // Without the pass, the message from the first lantern tap (Stage 4) is shown again.
        if (item.item_state.Contains("item_pass_01"))
        {
            // 扉の解錠イベント
            UpscreenClose();
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 6);
        }
        else
        {
            // パスを見つけるメッセージ表示
            UpscreenClose();
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 4);
        }
    }

    /// <summary>
    /// 髪飾りの使用
    /// </summary>
    public void UseHair()
    {
        if (item.item_state.Contains("item_hair_01"))
        {
            // Moves the painter to step 2, so the next tap opens the portrait quiz.
            event_ekaki = 2;
            st07_ekaki_face[0].SetActive(true);
            AudioController.Play("upscreen");
            TextShow("Event_02", 0);
        }
        else
        {
            AudioController.Play("upscreen");
            TextShow("Chara_Ekaki", 4);
        }
    }

    /// <summary>
    /// 行灯謎の正解
    /// </summary>
    public void InputClear01()
    {
        // Sets step 2 and turns off the lantern's collider, so the lantern no longer takes taps.
        // From then on a door tap opens the door.
        st07_input_01_obj.SetActive(false);
        event_andon = 2;
        st07_andon.GetComponent<Collider>().enabled = false;
        EventMode(false);
        UpscreenClose();
        UpscreenShow("St07_Gallery", "upscreen");
        TextShow("Stage", 10);
    }

    /// <summary>
    /// 行灯謎の不正解
    /// </summary>
    public void InputFaild01()
    {
        // `event_andon` stays at 1, so tapping the lantern or the door again leads back through
        // UsePass.
        st07_input_01_obj.SetActive(false);
        EventMode(false);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Stage", 12);
    }

    /// <summary>
    /// 肖像画の答え受付
    /// </summary>
    /// <param name="name"></param>
    public void InputAction02(string name)
    {
        // Maps the button name to 0, 1 or 2. Any other name leaves -1, which is still passed on.
        AudioController.Play("comm_input_01");
        int num = -1;
        if (name == "BtnAnswer_01")
        {
            num = 0;
        }
        else if (name == "BtnAnswer_02")
        {
            num = 1;
        }
        else if (name == "BtnAnswer_03")
        {
            num = 2;
        }

        // Answer 1 sets the towel and answer 2 sets the eyes; each moves to the next question.
        // Answer 3 sets the whiskers (0 gives none, 1 gives one, 2 gives two) and then checks,
        // without incrementing `answer_cnt`.
        if (answer_cnt == 0)
        {
            st07_towel.ChangeNum(num);
            answer_cnt++;
            StartCoroutine(InputEvent02());
        }
        else if (answer_cnt == 1)
        {
            st07_eyes.ChangeNum(num);
            answer_cnt++;
            StartCoroutine(InputEvent02());
        }
        else if (answer_cnt == 2)
        {
            if (num == 1)
            {
                st07_whisker[0].SetActive(true);
            }
            else if (num == 2)
            {
                st07_whisker[0].SetActive(true);
                st07_whisker[1].SetActive(true);
            }
            StartCoroutine(InputCheck02());
        }
    }

    /// <summary>
    /// The answer buttons stay hidden for 0.5 s while the question box appears, so a new question
    /// can't be answered before it is shown. If `answer_cnt` is outside 0 to 2, the labels stay as
    /// they were.
    /// </summary>
    IEnumerator InputEvent02()
    {
        // ボタン非表示
        questions[1].SetActive(false);
        questions[2].SetActive(false);
        questions[3].SetActive(false);
        // テキスト設定
        if (answer_cnt == 0)
        {
            question_label.text = question_text[0];
            answer_label[0].text = answer_text_01[0];
            answer_label[1].text = answer_text_02[0];
            answer_label[2].text = answer_text_03[0];
        }
        else if (answer_cnt == 1)
        {
            question_label.text = question_text[1];
            answer_label[0].text = answer_text_01[1];
            answer_label[1].text = answer_text_02[1];
            answer_label[2].text = answer_text_03[1];
        }
        else if (answer_cnt == 2)
        {
            question_label.text = question_text[2];
            answer_label[0].text = answer_text_01[2];
            answer_label[1].text = answer_text_02[2];
            answer_label[2].text = answer_text_03[2];
        }
        // ボックス表示
        questions[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // ボタン表示
        questions[1].SetActive(true);
        questions[2].SetActive(true);
        questions[3].SetActive(true);
    }

    /// <summary>
    /// Hides the quiz and blocks input for 1 s while the paper sound plays. It then joins the towel
    /// sprite number, the eyes sprite number and the whisker count into one string. For example,
    /// towel 1, eyes 0 and one whisker make "101", which is the only passing string.
    /// </summary>
    IEnumerator InputCheck02()
    {
        string input_num = string.Empty;
        int hige = 0;

        st07_input_02_obj.SetActive(false);
        EventMode(true);
        AudioController.Play("st03_paper");
        yield return new WaitForSeconds(1.0f);
        EventMode(false);

        input_num += st07_towel.GetNowSpriteNum();
        input_num += st07_eyes.GetNowSpriteNum();

        // Only whiskers 0 and 1 are counted, so the count is 0, 1 or 2.
        for(int i=0;i<2;i++)
        {
            if(st07_whisker[i].activeSelf)
            {
                hige++;
            }
        }

        input_num += hige;

        if (input_num == "101")
        {
            InputClear02();
        }
        else
        {
            InputFaild02();
        }
    }

    public void InputClear02()
    {
        // Step 3 makes later painter taps show only his closing line. The portrait item then
        // unlocks the "Event_03" lines in the other handlers.
        event_ekaki = 3;
        GetPortrait();
    }

    public void InputFaild02()
    {
        // Resets to the first question. `event_ekaki` stays at 2, so tapping the painter restarts
        // the quiz.
        answer_cnt = 0;
        // 不正解・３択目
        UpscreenClose();
        UpscreenShow("St07_Portrait", "upscreen");
        TextShow("Stage", 16);
    }

    /// <summary>
    /// stage07タップイベント：案内人
    /// </summary>
    private void GuideTalk()
    {
        // The first tap gives the introduction. Later taps depend on whether the portrait is held.
        if (event_guide == 0)
        {
            event_guide = 1;
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Guide", 0);
        }
        else if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 4);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Guide", 4);
        }
    }

    /// <summary>
    /// stage07タップイベント：オトトあそび
    /// </summary>
    private void OtotoTalk()
    {
        if (event_ototo == 0)
        {
            event_ototo = 1;
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ototo", 0);
        }
        else if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 6);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ototo", 6);
        }
    }

    /// <summary>
    /// stage07タップイベント：櫛屋
    /// </summary>
    private void KushiyaTalk()
    {
        // The comb is shown on either branch, and only the text changes.
        if (item.item_state.Contains("item_portrait_01"))
        {
            st07_kushi.SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 0);
        }
        else
        {
            st07_kushi.SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 0);
        }
    }

    /// <summary>
    /// stage07タップイベント：天井画
    /// </summary>
    private void AmaTalk()
    {
        if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 22);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 14);
        }
    }

    /// <summary>
    /// stage07タップイベント：行燈看板
    /// </summary>
    private void OsenTalk()
    {
        if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 2);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 2);
        }
    }

    /// <summary>
    /// stage07タップイベント：立たない着物
    /// </summary>
    private void StandTalk()
    {
        // Without the portrait, this handler and the next two do nothing.
        if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenClose();
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 8);
        }
    }

    /// <summary>
    /// stage07タップイベント：ボロボロの簪
    /// </summary>
    private void KanzashiTalk()
    {
        if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 10);
        }
    }

    /// <summary>
    /// stage07タップイベント：占い師の部屋
    /// </summary>
    private void FortunetellerTalk()
    {
        if (item.item_state.Contains("item_portrait_01"))
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 12);
        }
    }

    /// <summary>
    /// stage07タップイベント：木彫りのカエル
    /// </summary>
    private void FrogTalk()
    {
        if (!st07_meeting.activeSelf)
        {
            TextShow("Event_03", 18);
        }
        else if (item.item_state.Contains("item_portrait_01"))
        {
            st07_meeting.SetActive(false);
            sc05_move.SetActive(true);
            TextShow("Event_03", 14);
        }
    }

    /// <summary>
    /// stage07タップイベント：鴉
    /// </summary>
    private void CrowTalk()
    {
        if (item.item_state.Contains("item_portrait_01"))
        {
            // Closes any open text first, then shows the crow's line.
            TextClose();
            TextShow("Event_03", 20);
        }
    }

    /// <summary>
    /// stage07タップイベント：お絵描きゴロウ
    /// </summary>
    private void EkakiTalk()
    {
        // Moves through the `event_ekaki` steps: meeting, hair ornament check, quiz, then the
        // solved line.
        if (event_ekaki == 0)
        {
            event_ekaki = 1;
            AudioController.Play("upscreen");
            TextShow("Chara_Ekaki", 0);
        }
        else if(event_ekaki == 1)
        {
            UseHair();
        }
        else if(event_ekaki == 2)
        {
            st07_whisker[0].SetActive(false);
            st07_whisker[1].SetActive(false);
            ui.tool.top.obj.SetActive(false);
            ui.tool.bottom.obj.SetActive(false);
            st07_input_02_obj.SetActive(true);
            StartCoroutine(InputEvent02());
        }
        else if(event_ekaki == 3)
        {
            AudioController.Play("upscreen");
            TextShow("Chara_Ekaki", 6);
        }
    }

    /// <summary>
    /// stage07タップイベント：行灯
    /// </summary>
    private void AndonTalk()
    {
        // 行灯ボタンの表示
        st07_andon.GetComponent<SpriteRenderer>().enabled = true;
        // There is no branch for 2. After InputClear01 disables the collider, this is not reached
        // by a tap.
        if (event_andon == 0)
        {
            event_andon = 1;
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 4);
        }
        else if (event_andon == 1)
        {
            UsePass();
        }
    }

    /// <summary>
    /// 行灯の表示退避
    /// </summary>
    public void St07_Pass_Filp(bool open, bool sound = true)
    {
        // `open` true shows index 0 and hides index 1; false does the reverse.
        if (sound)
        {
            AudioController.Play("st01_food");
        }
        st07_pass_filp[0].SetActive(open);
        st07_pass_filp[1].SetActive(!open);
    }

    /// <summary>
    /// 締まった扉演出
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenLockDoor()
    {
        // 行灯を極力消しておく
        st07_andon.GetComponent<SpriteRenderer>().enabled = false;

        // Blocks input for the 4 seconds that the two tweens take in turn, then deactivates both
        // door objects so they can't be tapped again.
        AudioController.Play("btn_move_door");
        TextClose();
        EventMode(true);
        st07_door[0].GetComponent<TweenPosition>().PlayForward();
        yield return new WaitForSeconds(2.00f);
        st07_door[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2.00f);
        // 中に入ったら削除
        st07_door[0].SetActive(false);
        st07_door[1].SetActive(false);
        EventMode(false);
    }

    /// <summary>
    /// クリア演出
    /// </summary>
    /// <returns></returns>
    IEnumerator ClearEvent()
    {
        // Sets the flag first, locks both limiters and turns off the screen, then fades both bars
        // out over 1.5 s, waiting on the bottom one. The bottom bar is faded back in with the
        // arguments 0.01f and 0, and its limiter is released before the clear text appears. The
        // top bar is not faded back in and its limiter stays set.
        clear_flg = 1;

        btn.top_limiter = true;
        btn.bottom_limiter = true;

        ScreenActive(false);

        StartCoroutine(top_fade.FadeOut(1.5f));
        yield return StartCoroutine(bottom_fade.FadeOut(1.5f));
        yield return StartCoroutine(bottom_fade.FadeIn(0.01f, 0));

        btn.bottom_limiter = false;

        UpscreenShow("TextUp", "upscreen");
        TextShow("Clear");
        yield break;
    }
}
