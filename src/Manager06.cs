/*
 * Drives stage six by routing work through three entry points. Gimmic sends taps on named 3D
 * objects to talk, pick-up, use and drawer handlers. TapBtnAction reacts to tags set on dialogue
 * text, and BackBtnAction moves pending events forward when a panel is dismissed. Progress is held
 * in integer counters such as event_kushi, event_ama and use_paperbag, which advance in a fixed
 * order: talk to St06_Kushiya, play St06_MiniGame, hand over item_chop_02 and item_dish_01, use
 * both paper bags, trade item_pin_02 for a letter, then give the letter back. Two puzzles feed in,
 * one through InputAction01 (a tile swap checked here) and one through InputAction02 (forwarded to
 * St06_Input_02), and the stage ends through ClearEvent and a final back press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager06 : GameManager
{
    /// <summary>
    /// Component fades on the top and bottom tool panels, fetched in Awake, faded in by Start and
    /// faded out by ClearEvent.
    /// </summary>
    private UI_Fade top_fade = null;
    private UI_Fade bottom_fade = null;
    /// <summary>
    /// Index into st06_change_kushi of the first tile tapped in the swap puzzle; -1 means no tile
    /// is waiting for a partner.
    /// </summary>
    private int selected_kushi = -1;

    public GameObject st06_dish          = null;
    public GameObject st06_chop          = null;
    public GameObject st06_fan           = null;
    public GameObject[] st06_drawer_01   = null;
    public GameObject[] st06_drawer_02   = null;
    public GameObject[] st06_smoke       = null;

    public St06_MiniGame st06_minigame   = null;
    /// <summary>
    /// Stays 0 until the minigame is won; MiniGameClear01 sets 1 and UseChopOrDish sets 2, and
    /// KushiyaTalk only restarts the minigame while it is 0.
    /// </summary>
    private int clear_minigame = 0;
    private int use_chop_dish = 0;
    /// <summary>
    /// Counts paper bags used; reaching 2, in either order, moves event_kushi to 5.
    /// </summary>
    private int use_paperbag = 0;
    public GameObject[] st06_kemari = null;
    public GameObject[] st06_kushi = null;
    public GameObject[] st06_ama        = null;
    public GameObject[] st06_ama_kanzashi = null;
    /// <summary>
    /// event_ototo and event_guide only switch once, from first-talk (0) to repeat-talk (1).
    /// </summary>
    private int event_ototo = 0;
    private int event_guide = 0;
    /// <summary>
    /// Main stage state: 0 not talked, 1 intro shown, 2 minigame started, 3 minigame won, 4 items
    /// handed over, 5 both bags used, 6 waiting for the letter.
    /// </summary>
    private int event_kushi = 0;
    /// <summary>
    /// 0 not talked, 1 talked, 2 pin handed over, 3 letter written.
    /// </summary>
    private int event_ama = 0;

    public GameObject[] st06_change_kushi = null;
    public St06_Input_02 st06_input_02      = null;
    public GameObject st06_input_obj_02     = null;

    /// <summary>
    /// The delayed check started by InputAction02, kept so that a newer tap can stop it.
    /// </summary>
    private IEnumerator invoke_check = null;

    protected override void Awake()
    {
        base.Awake();
        // Both panel fades are initialised with 0.0f here, before the FadeIn calls in Start run on
        // the same components.
        top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
        bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();
        top_fade.Init(0.0f);
        bottom_fade.Init(0.0f);
    }

    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());

        ItemGet("item_hair_01", false);

        // The whole-screen fade runs first and is waited on. Only then are the tool panels
        // switched on and faded in, the top one in parallel while the bottom one is awaited.
        yield return StartCoroutine(ui.top_fade.FadeOut(2.0f, 1.0f));
        ui.tool.top.obj.SetActive(true);
        ui.tool.bottom.obj.SetActive(true);

        StartCoroutine(top_fade.FadeIn(1.0f, 0.0f));
        yield return StartCoroutine(bottom_fade.FadeIn(1.0f, 0.0f));

        AdsBanner(true);
        ScreenActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro", 0);
    }

    protected override void StageUpdate()
    {
        base.StageUpdate();
    }

    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
        base.Gimmic(obj3d, obj2d);

        string name3d = string.Empty;
        string name2d = string.Empty;

        if (obj3d != null)
        {
            name3d = obj3d.name;
            switch (name3d)
            {
                case "St06_Guide":
                    GuideTalk();
                    break;

                case "St06_Ototo":
                    OtotoTalk();
                    break;

                case "St06_Kushiya":
                    KushiyaTalk();
                    break;

                case "St06_Ama":
                    AmaTalk();
                    break;
                
                case "St06_Kushiya_Cook":
                    UseChopOrDish();
                    break;

                case "Sc01_Kanzashi":
                    UsePaperBag01();
                    break;

                case "Sc01_Crows":
                    UsePaperBag02();
                    break;

                case "St06_Drawer_Open_01":
                    St06_Drawer_Open_01(false, true);
                    break;

                case "St06_Drawer_Close_01":
                    TextClose();
                    St06_Drawer_Open_01(true, true);
                    break;

                case "St06_Drawer_Open_02":
                    St06_Drawer_Open_02(false, true);
                    break;

                case "St06_Drawer_Close_02":
                    TextClose();
                    St06_Drawer_Open_02(true, true);
                    break;

                case "St06_Input_01":
                    TextClose();
                    break;

                case "St06_Dish":
                    GetDish();
                    break;

                case "St06_Chop":
                    GetChop();
                    break;

                case "St06_Fan":
                    GetFan();
                    break;

                case "St06_Smoke":
                    UseFan();
                    break;

                case "St06_Meeting":
                    UpscreenShow("TextUp", "upscreen");
                    TextShow("Common_01", 8);
                    break;

                default:
                    break;
            }
        }
        if (obj2d != null)
        {
            name2d = obj2d.name;
            switch (name2d)
            {
                default:
                    break;
            }
        }

        // While a grill screen is shown the grill loop keeps running; the IsPlaying guard stops a
        // second copy from starting on every tap.
        if (up_screen.now_up == "St06_Kushiya_Inside" || up_screen.now_up == "St06_Grill")
        {
            if (!AudioController.IsPlaying("st06_grill")) {
                AudioController.Play("st06_grill");
            }
        }
    }

    public override void TapBtnAction()
    {
        base.TapBtnAction();

        switch (ui.text.text_gimmic)
        {
            case "get_paperbag":
                // Restores the centre move button that KushiyaTalk hid when event_kushi went from
                // 0 to 1.
                ui.tool.move.btn_center.SetActive(true);
                GetPaperBag();
                break;

            case "get_kanzashi":
                GetKanzashi01();
                break;
            
            case "get_kanzashi_02":
                GetKanzashi02();
                break;

            case "use_kanzashi_01":
                ItemUse("item_pin_01");
                break;

            // These text tags choose which st06_kushi pose is shown; BackBtnAction later puts pose
            // 0 back.
            case "terenai":
                st06_kushi[0].SetActive(false);
                st06_kushi[1].SetActive(true);
                st06_kushi[2].SetActive(false);
                break;

            case "tereru":
                st06_kushi[0].SetActive(false);
                st06_kushi[1].SetActive(false);
                st06_kushi[2].SetActive(true);
                break;

            // Same idea for st06_ama: ama_01 shows pose 2 and ama_02 shows pose 3, which
            // BackBtnAction turns back into pose 2.
            case "ama_01":
                st06_ama[1].SetActive(false);
                st06_ama[2].SetActive(true);
                st06_ama[3].SetActive(false);
                break;

            case "ama_02":
                st06_ama[1].SetActive(false);
                st06_ama[2].SetActive(false);
                st06_ama[3].SetActive(true);
                break;

            default:
                break;
        }
    }

    public override void BackBtnAction()
    {
        base.BackBtnAction();

        // clear_flg is set by ClearEvent, so the first back press after the clear text starts
        // StageClear.
        if (clear_flg == 1)
        {
            StartCoroutine(StageClear());
        }

        // Any drawer left showing element 0 is put back to element 1 without sound.
        if (st06_drawer_01[0].activeSelf)
        {
            St06_Drawer_Open_01(false, false);
        }
        if (st06_drawer_02[0].activeSelf)
        {
            St06_Drawer_Open_02(false, false);
        }

        // After the intro talk (event_kushi 1), dismissing the text hides the tool panels and
        // opens the minigame; moving to event_kushi 2 stops this from happening twice.
        if (event_kushi == 1)
        {
            event_kushi = 2;
            ui.tool.top.obj.SetActive(false);
            ui.tool.bottom.obj.SetActive(false);
            st06_minigame.tuto_start.SetActive(true);
            st06_minigame.InitGame();
            UpscreenShow("St06_MiniGame", "upscreen");
        }

        if (st06_kushi[1].activeSelf)
        {
            st06_kushi[0].SetActive(true);
            st06_kushi[1].SetActive(false);
        }
        if (st06_kushi[2].activeSelf)
        {
            st06_kushi[0].SetActive(true);
            st06_kushi[2].SetActive(false);
        }

        // Only pose 3 falls back to pose 2; pose 1 is left as it is.
        if (st06_ama[3].activeSelf)
        {
            st06_ama[2].SetActive(true);
            st06_ama[3].SetActive(false);
        }

        // event_ama 2 comes from UseKanzashi, so closing the pin dialogue starts WriteLetter once
        // and moves on to 3.
        if (event_ama == 2)
        {
            event_ama = 3;
            StartCoroutine(WriteLetter());
        }

        // The grill loop is stopped, then restarted only if now_up (as left by base.BackBtnAction)
        // is still one of the grill screens, so leaving those screens silences it.
        if (AudioController.IsPlaying("st06_grill"))
        {
            AudioController.Stop("st06_grill");
        }
        
        if (up_screen.now_up == "St06_Kushiya_Inside" || up_screen.now_up == "St06_Grill")
        {
            if (!AudioController.IsPlaying("st06_grill")) {
                AudioController.Play("st06_grill");
            }
        }
    }

    public override void LocationEvent(int screen_num)
    {
        base.LocationEvent(screen_num);
        switch (screen_num)
        {
            // On the first visit to screen 4 every st06_kemari object is hidden; intro_flg keeps
            // later visits from repeating this.
            case 4:
                if (intro_flg == 0)
                {
                    intro_flg = 1;
                    for (int i = 0; i < st06_kemari.Length; i++)
                    {
                        st06_kemari[i].SetActive(false);
                    }
                }
                break;

            default:
                break;
        }
    }

    public void GetDish()
    {
        st06_dish.SetActive(false);
        ItemGet("item_dish_01", true);
        UpscreenShow("item_dish_01", "item");
        TextShow("Item", 0);
    }

    public void GetChop()
    {
        st06_chop.SetActive(false);
        ItemGet("item_chop_02", true);
        UpscreenShow("item_chop_02", "item");
        TextShow("Item",2);
    }

    public void GetFan()
    {
        st06_fan.SetActive(false);
        ItemGet("item_fan_01", true);
        UpscreenShow("item_fan_01", "item");
        TextShow("Item", 4);
    }

    /// <summary>
    /// Both bags are given at once, only the first with true as the second argument, and
    /// UpscreenChange is used here where the other pick-ups call UpscreenShow.
    /// </summary>
    public void GetPaperBag()
    {
        ItemGet("item_paperbag_01", true);
        ItemGet("item_paperbag_02", false);
        UpscreenChange("St06_PaperBags", "item");
    }

    public void GetKanzashi01()
    {
        ItemGet("item_pin_01", true);
        UpscreenChange("item_pin_01", "item");
    }

    public void GetKanzashi02()
    {
        ItemGet("item_pin_02", true);
        UpscreenChange("item_pin_02", "item");
    }

    public void GetLetter()
    {
        ItemGet("item_letter_01", true);
        UpscreenShow("item_letter_01", "item");
        TextShow("Event_03", 10);
    }

    public void UseFan()
    {
        // Without item_fan_01 in item_state, the smoke only plays a hint line.
        if (item.item_state.Contains("item_fan_01"))
        {
            ItemUse("item_fan_01");
            StartCoroutine(RemoveSmoke());
        }
        else
        {
            AudioController.Play("upscreen");
            TextShow("Stage", 10);
        }
    }

    public void UseChopOrDish()
    {
        // Either item in item_state enters the check, but the hand-over needs ItemHaving to hold
        // for both; every other case gives the Chara_Kushiya 12 line.
        if (item.item_state.Contains("item_chop_02") || item.item_state.Contains("item_dish_01"))
        {
            if (item.ItemHaving("item_chop_02") && item.ItemHaving("item_dish_01"))
            {
                AudioController.Play("upscreen");
                event_kushi = 4;
                clear_minigame = 2;
                ItemUse("item_chop_02");
                ItemUse("item_dish_01");
                TextShow("Item_01", 0);
                return;
            }
        }
        AudioController.Play("upscreen");
        TextShow("Chara_Kushiya", 12);
    }

    public void UsePaperBag01()
    {
        // Each bag is used once on its own target. If only the other bag is held, Stage 18 is
        // shown; if neither is held, nothing happens.
        if (item.item_state.Contains("item_paperbag_01"))
        {
            use_paperbag++;
            ItemUse("item_paperbag_01");
            TextShow("Item_02", 0);
            // Only the second bag used, whichever it is, raises event_kushi to 5.
            if (use_paperbag == 2)
            {
                event_kushi = 5;
            }
        }
        else
        {
            if (item.item_state.Contains("item_paperbag_02"))
            {
                TextShow("Stage", 18);
            }
        }
    }

    public void UsePaperBag02()
    {
        if (item.item_state.Contains("item_paperbag_02"))
        {
            use_paperbag++;
            ItemUse("item_paperbag_02");
            TextShow("Stage", 16);
            if (use_paperbag == 2)
            {
                event_kushi = 5;
            }
        }
        else
        {
            if (item.item_state.Contains("item_paperbag_01"))
            {
                TextShow("Stage", 18);
            }
        }
    }

    public void UseKanzashi()
    {
        // Holding item_pin_02 hands it over and sets event_ama 2, which BackBtnAction turns into
        // WriteLetter.
        if (item.item_state.Contains("item_pin_02"))
        {
            event_ama = 2;
            st06_ama[1].SetActive(false);
            st06_ama[2].SetActive(false);
            st06_ama[3].SetActive(true);
            ItemUse("item_pin_02");
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_03", 0);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ama", 0);
        }
    }

    public void UseLetter()
    {
        // With the letter the stage ends through ClearEvent; without it, St06_Kushiya shows pose 2
        // and a reminder line.
        if (item.item_state.Contains("item_letter_01"))
        {
            ItemUse("item_letter_01");
            StartCoroutine(ClearEvent());
        }
        else
        {
            st06_kushi[0].SetActive(false);
            st06_kushi[2].SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Kushiya", 16);
        }
    }

    /// <summary>
    /// Success path of the minigame: event_kushi 3 makes later KushiyaTalk calls open
    /// St06_Kushiya_Inside directly, and the grill loop starts with that screen.
    /// </summary>
    public void MiniGameClear01()
    {
        clear_minigame = 1;
        event_kushi = 3;
        EventMode(false);
        UpscreenClose();
        UpscreenShow("St06_Kushiya_Inside", "upscreen");
        TextShow("Chara_Kushiya", 6);
        AudioController.Play("st06_grill");
    }

    /// <summary>
    /// On failure event_kushi stays 2 and clear_minigame stays 0, so the next KushiyaTalk falls to
    /// its last branch and restarts the minigame.
    /// </summary>
    public void MiniGameFaild01()
    {
        EventMode(false);
        UpscreenClose();
        UpscreenShow("TextUp", "upscreen");
        TextShow("Chara_Kushiya", 8);
    }

    public void InputAction01(int num)
    {
        SpriteRenderer sprt_rend    = st06_change_kushi[num].GetComponent<SpriteRenderer>();
        SpriteController sprt_ctrl  = st06_change_kushi[num].GetComponent<SpriteController>();
        Collider collider           = st06_change_kushi[num].GetComponent<Collider>();

        // First tap: the tile is greyed and its collider turned off, so the same tile cannot be
        // picked as its own partner.
        if (selected_kushi == -1)
        {
            selected_kushi = num;
            sprt_rend.color = Color.gray;
            collider.enabled = false;
            TextClose();
        }
        else
        {
            SpriteController s_sprt_ctrl = st06_change_kushi[selected_kushi].GetComponent<SpriteController>();
            SpriteRenderer s_sprt_rend   = st06_change_kushi[selected_kushi].GetComponent<SpriteRenderer>();
            Collider s_sprt_col          = st06_change_kushi[selected_kushi].GetComponent<Collider>();

            // Second tap: the two tiles swap sprite numbers, the first tile is restored and the
            // selection is cleared. Example: tiles showing 1,0,2,3,4, with tile 0 then tile 1
            // tapped, become 0,1,2,3,4.
            int selected_num = s_sprt_ctrl.GetNowSpriteNum();
            int tapped_num = sprt_ctrl.GetNowSpriteNum();

            s_sprt_rend.color = Color.white;
            sprt_ctrl.ChangeNum(selected_num);
            s_sprt_ctrl.ChangeNum(tapped_num);
            s_sprt_col.enabled = true;
            selected_kushi = -1;

            InputCheck01();
        }
    }

    public void InputCheck01()
    {
        string text_answer = string.Empty;
        // Joins the sprite numbers of the first five tiles into one string; the puzzle is solved
        // only when they read 0 to 4 in order.
        for (int i = 0; i < 5; i++)
        {
            SpriteController sprt_ctrl  = st06_change_kushi[i].GetComponent<SpriteController>();
            text_answer = text_answer + string.Empty + sprt_ctrl.GetNowSpriteNum();
        }
        if (text_answer == "01234") {
            InputClear01();        
        }
    }

    public void InputClear01()
    {
        // Solving turns off every tile collider, so the order can no longer change.
        for (int m = 0; m < st06_change_kushi.Length; m++)
        {
            st06_change_kushi[m].GetComponent<Collider>().enabled = false;
        }
        TextShow("Stage", 12);
    }

    public void InputAction02(int num)
    {
        AudioController.Play("comm_input_02");

        // Each tap stops the pending check and starts a new 0.5 s delay, so the delayed
        // ToggleCheck runs half a second after the last tap in a burst.
        if (invoke_check != null)
        {
            StopCoroutine(invoke_check);
        }
        invoke_check = null;

        invoke_check = CheckInvoke();

        // Both limiters stay on until InputClear02 or InputFaild02 turns them off again.
        btn.top_limiter = true;
        btn.bottom_limiter = true;
        st06_input_02.ToggleInput(num);
        StartCoroutine(invoke_check);
    }

    public void InputClear02()
    {
        btn.top_limiter = false;
        btn.bottom_limiter = false;
        // Success opens the lock through OpenLockDrawer.
        StartCoroutine(OpenLockDrawer());
    }

    public void InputFaild02()
    {
        btn.top_limiter = false;
        btn.bottom_limiter = false;
    }

    private IEnumerator CheckInvoke()
    {
        yield return new WaitForSeconds(0.5f);
        st06_input_02.ToggleCheck();
    }

    private void GuideTalk()
    {
        if (event_guide == 0)
        {
            event_guide = 1;
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Guide", 0);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Guide", 4);
        }
    }

    private void OtotoTalk()
    {
        if(event_ototo == 0)
        {
            event_ototo = 1;
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ototo", 0);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ototo", 4);
        }
    }

    private void KushiyaTalk()
    {
        // The first talk hides the centre move button (restored by the get_paperbag tag) and shows
        // pose 1; BackBtnAction then starts the minigame.
        if (event_kushi == 0)
        {
            ui.tool.move.btn_center.SetActive(false);
            event_kushi = 1;
            st06_kushi[0].SetActive(false);
            st06_kushi[1].SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Kushiya", 0);
        }
        else if(event_kushi == 3)
        {
            UpscreenShow("St06_Kushiya_Inside", "upscreen");
        }
        else if(event_kushi == 4)
        {
            st06_kushi[0].SetActive(false);
            st06_kushi[1].SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Kushiya", 14);
        }
        else if(event_kushi == 5)
        {
            // Moving event_kushi from 5 to 6 also reveals st06_ama[0].
            event_kushi = 6;
            st06_ama[0].SetActive(true);
            st06_kushi[0].SetActive(false);
            st06_kushi[1].SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_02", 0);
        }
        else if(event_kushi == 6)
        {
            UseLetter();
        }
        else
        {
            // Reached at event_kushi 2, after a failed minigame; once clear_minigame is non-zero
            // nothing happens here.
            if (clear_minigame == 0)
            {
                ui.tool.top.obj.SetActive(false);
                ui.tool.bottom.obj.SetActive(false);
                st06_minigame.tuto_start.SetActive(true);
                st06_minigame.InitGame();
                UpscreenShow("St06_MiniGame", "upscreen");
            }
        }
    }

    private void AmaTalk()
    {
        if (event_ama == 0)
        {
            event_ama = 1;
            st06_ama[1].SetActive(false);
            st06_ama[2].SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ama", 6);
        }
        else if (event_ama == 1)
        {
            st06_ama[1].SetActive(false);
            st06_ama[2].SetActive(true);
            UseKanzashi();
        }
        else if (event_ama == 3)
        {
            st06_ama[2].SetActive(false);
            st06_ama[3].SetActive(true);
            UpscreenShow("TextUp", "upscreen");
            TextShow("Chara_Ama", 4);
        }
    }

    public void St06_Drawer_Open_01(bool open, bool sound = true)
    {
        if (sound)
        {
            AudioController.Play("comm_drawer_01");
        }

        // The other drawer is always forced to element 1 first, so at most one drawer shows
        // element 0. The bool sets element 0 and element 1 gets the opposite: Gimmic passes false
        // for St06_Drawer_Open_01 and true for St06_Drawer_Close_01.
        st06_drawer_02[0].SetActive(false);
        st06_drawer_02[1].SetActive(true);

        st06_drawer_01[0].SetActive(open);
        st06_drawer_01[1].SetActive(!open);
    }

    public void St06_Drawer_Open_02(bool open, bool sound = true)
    {
        if (sound)
        {
            AudioController.Play("comm_drawer_01");
        }

        // Mirror of St06_Drawer_Open_01 with the two drawers swapped.
        st06_drawer_01[0].SetActive(false);
        st06_drawer_01[1].SetActive(true);

        st06_drawer_02[0].SetActive(open);
        st06_drawer_02[1].SetActive(!open);
    }

    private IEnumerator RemoveSmoke()
    {
        // Event mode blocks input for the 2 s the smoke fades; the collider on st06_smoke[1] is
        // turned off at once so the fan cannot be used again.
        EventMode(true);
        st06_smoke[1].GetComponent<Collider>().enabled = false;
        st06_smoke[0].GetComponent<TweenAlpha>().PlayForward();
        st06_smoke[1].GetComponent<TweenAlpha>().PlayForward();
        AudioController.Play("st01_food");
        yield return new WaitForSeconds(0.5f);
        AudioController.Play("st01_food");
        yield return new WaitForSeconds(1.5f);
        EventMode(false);
        TextShow("Stage", 8);
    }

    private IEnumerator OpenLockDrawer()
    {
        // After the lock sound, the view returns to St06_Kushiya_Inside, the input panel is hidden
        // and the collider on st06_drawer_02[1] is enabled, making that drawer tappable.
        EventMode(true);
        AudioController.Play("comm_lock");
        yield return new WaitForSeconds(1.0f);
        EventMode(false);
        UpscreenClose();
        UpscreenShow("St06_Kushiya_Inside", "upscreen");
        TextShow("Common_01", 6);

        st06_input_obj_02.SetActive(false);
        st06_drawer_02[1].GetComponent<Collider>().enabled = true;
    }

    private IEnumerator WriteLetter()
    {
        // Shows pose 1 for 2 s, returns to pose 2, reveals both st06_ama_kanzashi objects and then
        // hands over the letter.
        EventMode(true);
        st06_ama[1].SetActive(true);
        st06_ama[2].SetActive(false);
        st06_ama[3].SetActive(false);
        yield return new WaitForSeconds(2.0f);
        st06_ama[1].SetActive(false);
        st06_ama[2].SetActive(true);
        st06_ama[3].SetActive(false);

        st06_ama_kanzashi[0].SetActive(true);
        st06_ama_kanzashi[1].SetActive(true);
        EventMode(false);
        GetLetter();
    }

    private IEnumerator ClearEvent()
    {
        // clear_flg 1 makes the next BackBtnAction call start StageClear.
        clear_flg = 1;

        btn.top_limiter = true;
        btn.bottom_limiter = true;

        ScreenActive(false);
        // Both panels fade out together over 1.5 s. Only the bottom one is faded back in and only
        // the bottom limiter is released, so the top panel stays dark and locked.
        StartCoroutine(top_fade.FadeOut(1.5f, 1.0f));
        yield return StartCoroutine(bottom_fade.FadeOut(1.5f, 1.0f));
        yield return StartCoroutine(bottom_fade.FadeIn(0.01f, 0.0f));

        btn.bottom_limiter = false;

        st06_kushi[0].SetActive(false);
        st06_kushi[2].SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Clear", 0);
    }
}
