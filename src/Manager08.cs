/*
 * Runs one stage of a tap-driven puzzle scene on top of GameManager. Taps on 3D objects arrive in
 * Gimmic, actions tagged in the text arrive in TapBtnAction, closing a text arrives in
 * BackBtnAction and screen changes arrive in LocationEvent; each of these routes to a talk, item
 * or coroutine method. Progress is kept in the event_* counters and the inherited clear_flg, which
 * only move forward, so the order in which characters are spoken to and items are used decides
 * which text appears. Timed sequences run as coroutines bracketed by EventMode(true) and
 * EventMode(false). Using the firework sets clear_flg to 1, and later screen changes and back
 * presses advance it until MoveEnding loads the Ending scene.
 */
using System ;
using UnityEngine ;
using UnityEngine.UI ;
using System.Collections ;
using System.Collections.Generic ;
public class Manager08 : GameManager {
    private UI_Fade top_fade ;
    private UI_Fade bottom_fade ;
    public GameObject[] st08_ohineri ;
    public GameObject[] st08_origami ;
    public GameObject st08_book ;
    public GameObject[] st08_neko ;
    public GameObject[] st08_tanukichi ;
    public GameObject[] st08_ame ;
    public GameObject st08_kushi ;
    public GameObject st08_ototo ;
    public GameObject sc07_counter ;
    public GameObject[] st08_book_page ;
    /// <summary>
    /// Seconds counted by St08_AmeTimer while the stage screen is up and st08_ame[0] is active.
    /// StageUpdate sets it back to zero as soon as either condition fails, so the five-second wait
    /// must pass in one unbroken visit.
    /// </summary>
    [HideInInspector]
    public float ame_cnt ;
    /// <summary>
    /// Ototo progress: 0 before the first talk, 1 after it, 2 once the book page has been shown to
    /// him, which lets the next talk hand over item_origami_02.
    /// </summary>
    private int event_ototo = 0 ;
    private int event_guide = 0 ;
    private int event_neko = 0 ;
    /// <summary>
    /// Tanukichi progress: 0 before the first talk, 1 after it, 2 once he has seen item_ohineri_02,
    /// 3 after it is handed over, 4 after the next back press hides him and shows sc07_counter.
    /// </summary>
    private int event_tanukichi = 0 ;
    /// <summary>
    /// Uriko progress: 1 after the first talk at the book, 2 once item_origami_01 has been traded
    /// for item_book_01.
    /// </summary>
    private int event_uriko = 0 ;
    /// <summary>
    /// Kusuri progress: 0 until the firework is used, 1 right after, 2 after the follow-up talk.
    /// </summary>
    private int event_kusuri = 0 ;
    private int event_fortuneteller = 0 ;
    private int event_osen = 0 ;
    private int event_kushiya = 0 ;
    /// <summary>
    /// Set to 1 when page 3 of the book opens while make_asagao is still 0. OtotoTalk then moves it
    /// to 2 and opens Ototo's origami step.
    /// </summary>
    private int check_asagao = 0 ;
    /// <summary>
    /// Becomes 1 when item_origami_02 is given to Ototo. After that, reaching page 3 no longer
    /// triggers the asagao hint.
    /// </summary>
    private int make_asagao = 0 ;
    public St08_Input_02 st08_input_01 ;
    public GameObject st08_input_obj_01 ;
    /// <summary>
    /// Pending delayed check for the first input panel, kept so that a newer press can cancel it.
    /// </summary>
    private IEnumerator invoke_check_01 ;
    public St08_Input_02 st08_input_02 ;
    public GameObject st08_input_obj_02 ;
    private IEnumerator invoke_check_02 ;
    public GameObject order_obj ;
    public GameObject order_base ;
    public GameObject order_text ;
    public GameObject btn_order ;
    public TweenAlpha[] sc00_light ;
    public GameObject st08_dark ;
    public GameObject st08_end ;
    /// <summary>
    /// Countdown started by OrderShow, kept so that BtnYes and BtnNo can stop it before it calls
    /// BtnTrue.
    /// </summary>
    private IEnumerator game_timer ;
    /// <summary>
    /// Latches once the rain sequence starts, so St08_AmeTimer starts St08_AmeKawaii only once per
    /// visit to the stage screen.
    /// </summary>
    public bool ame_flg { get ; set ; }
    protected override void Awake () {
        base.Awake () ;
        top_fade = ui.tool.top.obj.GetComponent<UI_Fade> () ;
        bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade> () ;
        // Both tool bar fades start at 0 here; Start later fades them in once the screen fade has
        // finished.
        top_fade.Init (0) ;
        bottom_fade.Init (0) ;
    }
    protected override IEnumerator Start () {
        yield return StartCoroutine (base.Start ()) ;
        // Waits for the base setup and the full-screen fade. The toolbars are switched on only
        // after that, then faded in.
        yield return StartCoroutine (ui.top_fade.FadeOut (2, 1)) ;
        ui.tool.top.obj.SetActive (true) ;
        ui.tool.bottom.obj.SetActive (true) ;
        // Top and bottom fades use the same 1-second duration. Only the bottom one is awaited, so
        // both end before the banner and intro text appear.
        StartCoroutine (top_fade.FadeIn (1, 0)) ;
        yield return StartCoroutine (bottom_fade.FadeIn (1, 0)) ;
        AdsBanner (true) ;
        ScreenActive (true) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Intro" , 0) ;
    }
    /// <summary>
    /// While the stage screen is up with the rain object present, the rain timer keeps running. On
    /// any other screen, or after the rain object is gone, the timer and latch are cleared.
    /// </summary>
    protected override  void StageUpdate () {
        base.StageUpdate () ;
        if (up_screen.now_up == "Sc07_Stage" && st08_ame[0].activeSelf) {
            St08_AmeTimer() ;
        } else {
            ame_flg = false ;
            ame_cnt = 0 ;
        }
    }
    /// <summary>
    /// Dispatches on the tapped 3D object's name. Unmatched names fall through silently, and the 2D
    /// branch has no cases.
    /// </summary>
    protected override void Gimmic ( Transform obj3d = null , Transform obj2d = null ) {
        base.Gimmic ( obj3d , obj2d ) ;
        string name = "" ;
        string name2d = "" ;
        if (obj3d != null) {
            name = obj3d.name ;
            switch (name) {
                case "St08_Guide" :
                    GuideTalk() ;
                    break ;
                case "St08_Ototo" :
                    OtotoTalk() ;
                    break ;
                case "St08_Neko" :
                    NekoTalk() ;
                    break ;
                case "St08_Tanukichi" :
                    TanukichiTalk() ;
                    break ;
                case "St08_Uriko" :
                    // Tapping Uriko herself trades the origami only after the first talk at the
                    // book has set event_uriko to 1. Otherwise a generic line is shown.
                    if (event_uriko == 1) {
                        UseOrigami01() ;
                    } else {
                        AudioController.Play ("upscreen") ;
                        TextShow ("Chara_Uriko" , 0) ;
                    }
                    break ;
                case "St08_Kusuri" :
                    KusuriTalk() ;
                    break ;
                case "St08_Kushiya" :
                    // The kushi object stays visible only while this text is open; BackBtnAction
                    // hides it again.
                    st08_kushi.SetActive (true) ;
                    UpscreenShow ("TextUp", "upscreen") ;
                    TextShow ("Stage" , 10) ;
                    break ;
                case "Sc07_Stage" :
                    // The stage performance plays only while st08_ame[1] exists. St08_AmeKawaii
                    // disables that object, after which this tap does nothing.
                    if (st08_ame[1].activeSelf) {
                        TextShow ("Stage" , 0) ;
                        AudioController.Play ("fue") ;
                        AudioController.PlayMusic ("BGM", 0.5f) ;
                    }
                    break ;
                case "St08_Ohineri_02" :
                    GetOhineri() ;
                    break ;
                case "Up_Ohineri_01" :
                    OpenOhineri() ;
                    break ;
                case "St08_Origami_01" :
                    GetOrigami01() ;
                    break ;
                case "St08_Origami_02" :
                    GetOrigami02() ;
                    break ;
                case "St08_Book" :
                    UrikoTalk() ;
                    break ;
                // Resets the open book to page 1 by enabling page 1 and hiding pages 2 and 3
                // before reopening it.
                case "Up_Book_02" :
                    st08_book_page[1].SetActive (true) ;
                    st08_book_page[2].SetActive (false) ;
                    st08_book_page[3].SetActive (false) ;
                    UpscreenClose() ;
                    UpscreenShow ("St08_Open_Book" , "upscreen") ;
                    break ;
                // Tapping either input panel just closes any open text, so that the panel receives
                // the presses.
                case "St08_Input_01" :
                    TextClose () ;
                    break ;
                case "St08_Input_02" :
                    TextClose () ;
                    break ;
                case "St08_Osen" :
                    UpscreenShow ("TextUp", "upscreen") ;
                    TextShow ("Stage" , 6) ;
                    break ;
                case "St08_Ama" :
                    UpscreenShow ("TextUp", "upscreen") ;
                    TextShow ("Stage" , 8) ;
                    break ;
                case "Sc04_Fortuneteller" :
                    UranaiTalk() ;
                    break ;
            }
        }
        if (obj2d != null) {
            name2d = obj2d.name ;
            switch (name2d) {
            }
        }
    }
    /// <summary>
    /// Runs the action tag attached to the current text line when its button is tapped. Some tags
    /// only switch a character's pose, while others grant items or change the screen.
    /// </summary>
    public override void TapBtnAction () {
        base.TapBtnAction () ;
        switch (ui.text.text_gimmic) {
            case "neko_01" :
                st08_neko[1].SetActive (false) ;
                break ;
            case "neko_02" :
                st08_neko[1].SetActive (true) ;
                break ;
            case "tanukichi_01" :
                st08_tanukichi[1].SetActive (true) ;
                st08_tanukichi[2].SetActive (false) ;
                break ;
            case "tanukichi_02" :
                st08_tanukichi[1].SetActive (false) ;
                st08_tanukichi[2].SetActive (true) ;
                break ;
            case "change_ohineri02" :
                AudioController.Play ("item_get") ;
                UpscreenChange ("item_ohineri_02", "upscreen") ;
                break ;
            case "make_asagao" :
                StartCoroutine (MakeAsagao()) ;
                break ;
            case "get_fire" :
                GetFireWort () ;
                break ;
            case "get_drug" :
                GetDrug () ;
                break ;
            case "change_fire" :
                UpscreenChange ("St08_LastFirework", "upscreen") ;
                break ;
            case "true_end" :
                AudioController.PlayMusic ("ending") ;
                break ;
            case "last_order" :
                AudioController.PlayMusic ("bad") ;
                break ;
        }
    }
    /// <summary>
    /// Runs when a text is closed. The clear_flg switch advances the ending chain one step per
    /// close; afterwards, the sound, pose and tanukichi cleanups run on every close.
    /// </summary>
    public override void BackBtnAction () {
        base.BackBtnAction () ;
        // The first close of any text marks the intro as seen.
        if (intro_flg == 0) {
            intro_flg = 1 ;
        }
        // Each case moves to the next value before starting its coroutine. For example, 6 goes to
        // 7 with HideLight, the next close goes to 8 with ShowDark, then to 9 with ShowEnd, and
        // finally to 10 with MoveEnding.
        switch(clear_flg) {
            case 2 :
                clear_flg = 3 ;
                st08_ototo.SetActive (false) ;
                break ;
            case 4 :
                clear_flg = 5 ;
                StartCoroutine (OrderShow()) ;
                break ;
            // clear_flg 5 is left unchanged by BtnYes and BtnNo, so closing their result text
            // takes this case straight to the ending scene.
            case 5 :
                StartCoroutine (MoveEnding()) ;
                break ;
            case 6 :
                clear_flg = 7 ;
                StartCoroutine (HideLight()) ;
                break ;
            case 7 :
                clear_flg = 8 ;
                StartCoroutine (ShowDark()) ;
                break ;
            case 8 :
                clear_flg = 9 ;
                StartCoroutine (ShowEnd()) ;
                break ;
            case 9 :
                clear_flg = 10 ;
                StartCoroutine (MoveEnding()) ;
                break ;
        }
        // Closing the stage-performance text stops the flute with a half-second fade and returns
        // to the stage music.
        if (st08_ame[1].activeSelf && AudioController.IsPlaying ("fue")) {
            AudioController.Stop ("fue", 0.5f) ;
            AudioController.PlayMusic ("stage") ;
        }
        if (st08_tanukichi[2].activeSelf) {
            st08_tanukichi[1].SetActive (true) ;
            st08_tanukichi[2].SetActive (false) ;
        }
        // The close after UseOhineri02 has set event_tanukichi to 3 removes Tanukichi and reveals
        // sc07_counter. Moving to 4 keeps this from running again.
        if (event_tanukichi == 3) {
            event_tanukichi = 4 ;
            st08_tanukichi[0].SetActive (false) ;
            sc07_counter.SetActive (true) ;
        }
        if (st08_kushi.activeSelf) {
            st08_kushi.SetActive (false) ;
        }
    }
    /// <summary>
    /// Screen 2 with clear_flg 1 (set by UseFireWork) runs AllClear, which sets clear_flg to 2. The
    /// next close sets 3, and screen 0 with clear_flg 3 then starts ClearEvent_01.
    /// </summary>
    public override void LocationEvent ( int screen_num ) {
        base.LocationEvent ( screen_num ) ;
        switch ( screen_num ) {
            case 0 :
                if (clear_flg == 3) {
                    StartCoroutine (ClearEvent_01()) ;
                }
                break ;
            case 2 :
                if (clear_flg == 1) {
                    StartCoroutine (AllClear()) ;
                }
                break ;
        }
    }
    /// <summary>
    /// Picks up the first ohineri and removes it from the scene. Tapping its close-up later runs
    /// OpenOhineri.
    /// </summary>
    public void GetOhineri () {
        st08_ohineri[0].SetActive (false) ;
        ItemGet ("item_ohineri_01" , true) ;
        UpscreenClose () ;
        UpscreenShow ("item_ohineri_01", "item") ;
        TextShow ("Item",0) ;
    }
    /// <summary>
    /// Swaps item_ohineri_01 for item_ohineri_02, which is the item TanukichiTalk and UseOhineri02
    /// look for.
    /// </summary>
    public void OpenOhineri () {
        ItemUse ("item_ohineri_01") ;
        ItemGet ("item_ohineri_02" , true) ;
        UpscreenClose () ;
        UpscreenShow ("St08_Open_Ohineri", "item") ;
        TextShow ("ItemEvent_01",0) ;
    }
    public void GetOrigami01 () {
        st08_origami[0].SetActive (false) ;
        // The second origami can be tapped only after the first has been taken, because its
        // collider is switched on here.
        st08_origami[1].GetComponent<Collider>().enabled = true ;
        ItemGet ("item_origami_01" , true) ;
        UpscreenClose () ;
        // Shows the counter screen first and then the item view over it, so closing the item view
        // returns to the counter.
        UpscreenShow ("Sc07_Counter", "item") ;
        UpscreenShow ("item_origami_01", "item") ;
        TextShow ("Item",2) ;
    }
    public void GetOrigami02 () {
        st08_origami[1].SetActive (false) ;
        ItemGet ("item_origami_02" , true) ;
        UpscreenClose () ;
        UpscreenShow ("Sc07_Counter", "item") ;
        UpscreenShow ("item_origami_02", "item") ;
        TextShow ("Item",4) ;
    }
    public void GetBook_01 () {
        st08_book.SetActive (false) ;
        ItemGet ("item_book_01" , true) ;
        UpscreenClose () ;
        UpscreenShow ("item_book_01", "item") ;
        TextShow ("Item",6) ;
    }
    public void GetBook_02 () {
        ItemGet ("item_book_02" , true) ;
        UpscreenClose () ;
        UpscreenShow ("item_book_02", "item") ;
        TextShow ("Common_01",0) ;
    }
    /// <summary>
    /// Called after MakeAsagao's delay; swaps item_book_02 for item_origami_03, which NekoTalk
    /// needs.
    /// </summary>
    public void GetOrigami03 () {
        ItemUse ("item_book_02") ;
        ItemGet ("item_origami_03" , true) ;
        UpscreenClose () ;
        UpscreenShow ("item_origami_03", "item") ;
        TextShow ("Event_01",10) ;
    }
    public void GetFireWort () {
        ItemGet ("item_firework_01" , true) ;
        UpscreenChange ("item_firework_01", "item") ;
    }
    public void GetDrug () {
        ItemGet ("item_drug_01" , true) ;
        UpscreenChange ("item_drug_01", "item") ;
    }
    /// <summary>
    /// Reached only when event_tanukichi is 2. If the item is still held, it is consumed and the
    /// state becomes 3. Otherwise only a reminder line appears and the state stays 2.
    /// </summary>
    public void UseOhineri02 () {
        if (item.item_state.Contains ("item_ohineri_02")) {
            event_tanukichi = 3 ;
            st08_tanukichi[1].SetActive (false) ;
            st08_tanukichi[2].SetActive (true) ;
            ItemUse ("item_ohineri_02") ;
            UpscreenShow ("item_dummy_01", "upscreen") ;
            TextShow ("Chara_Tanukichi" , 12) ;
        } else {
            st08_tanukichi[1].SetActive (false) ;
            st08_tanukichi[2].SetActive (true) ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Tanukichi" , 16) ;
        }
    }
    /// <summary>
    /// item_origami_01 is checked first, so holding both origami always trades the first. Holding
    /// only the second shows a different hint.
    /// </summary>
    public void UseOrigami01 () {
        if (item.item_state.Contains ("item_origami_01")) {
            event_uriko = 2 ;
            ItemUse ("item_origami_01") ;
            GetBook_01 () ;
        } else if (item.item_state.Contains ("item_origami_02")) {
            AudioController.Play ("upscreen") ;
            TextShow ("Chara_Uriko", 8) ;
        } else {
            AudioController.Play ("upscreen") ;
            TextShow ("Chara_Uriko", 6) ;
        }
    }
    /// <summary>
    /// Giving item_origami_02 sets make_asagao. The text shown here is expected to carry the
    /// make_asagao action tag that TapBtnAction runs.
    /// </summary>
    public void UseOrigami02 () {
        if (item.item_state.Contains ("item_origami_02")) {
            make_asagao = 1 ;
            ItemUse ("item_origami_02") ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Event_01",6) ;
        } else {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Ototo",8) ;
        }
    }
    /// <summary>
    /// A successful trade sets event_neko to 1, so later talks show only the follow-up line.
    /// </summary>
    public void UseOrigami03 () {
        if (item.item_state.Contains ("item_origami_03")) {
            event_neko = 1 ;
            ItemUse ("item_origami_03") ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Event_02",0) ;
        } else {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Neko", 0) ;
        }
    }
    /// <summary>
    /// Using the firework starts the clear chain by setting clear_flg to 1. Guide and fortuneteller
    /// talks also check for this value.
    /// </summary>
    public void UseFireWork () {
        if (item.item_state.Contains ("item_firework_01")) {
            event_kusuri = 1 ;
            clear_flg = 1 ;
            ItemUse ("item_firework_01") ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Event_03",0) ;
        } else {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Character",4) ;
        }
    }
    /// <summary>
    /// Each press cancels any pending check and schedules a new one, so the panel is checked 0.5
    /// seconds after the last press. Rapid presses therefore produce a single check.
    /// </summary>
    public void InputAction01 ( int num ) {
        AudioController.Play ("comm_input_02") ;
        if (invoke_check_01 != null) {
            StopCoroutine (invoke_check_01) ;
        }
        invoke_check_01 = null ;
        invoke_check_01 = CheckInvoke_01 () ;
        // Both button bars stay locked until InputClear01 or InputFaild01 releases them.
        btn.top_limiter = true ;
        btn.bottom_limiter = true ;
        st08_input_01.ToggleInput (num) ;
        StartCoroutine (invoke_check_01) ;
    }
    /// <summary>
    /// Success releases the button locks and plays the unlock sequence for the drawer.
    /// </summary>
    public void InputClear01 () {
        btn.top_limiter = false ;
        btn.bottom_limiter = false ;
        StartCoroutine (OpenLockDrawer()) ;
    }
    public void InputFaild01 ( ) {
        btn.top_limiter = false ;
        btn.bottom_limiter = false ;
    }
    /// <summary>
    /// Delay before asking the panel to check its current input.
    /// </summary>
    private IEnumerator CheckInvoke_01 ( ) {
        yield return new WaitForSeconds ( 0.5f ) ;
        st08_input_01.ToggleCheck () ;
    }
    /// <summary>
    /// Same debounce as InputAction01, applied to the second panel, which guards the book.
    /// </summary>
    public void InputAction02 ( int num ) {
        AudioController.Play ("comm_input_02") ;
        if (invoke_check_02 != null) {
            StopCoroutine (invoke_check_02) ;
        }
        invoke_check_02 = null ;
        invoke_check_02 = CheckInvoke_02 () ;
        btn.top_limiter = true ;
        btn.bottom_limiter = true ;
        st08_input_02.ToggleInput (num) ;
        StartCoroutine (invoke_check_02) ;
    }
    public void InputClear02 () {
        btn.top_limiter = false ;
        btn.bottom_limiter = false ;
        StartCoroutine (OpenLockBook()) ;
    }
    public void InputFaild02 ( ) {
        btn.top_limiter = false ;
        btn.bottom_limiter = false ;
    }
    private IEnumerator CheckInvoke_02 ( ) {
        yield return new WaitForSeconds ( 0.5f ) ;
        st08_input_02.ToggleCheck () ;
    }
    /// <summary>
    /// Once clear_flg is above 0, the guide always shows the later line. Before that, the first
    /// talk gets the opening line and repeat talks get a short reminder.
    /// </summary>
    private void GuideTalk () {
        if (clear_flg > 0) {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Guide", 10) ;
        } else if (event_guide == 0) {
            event_guide = 1 ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Guide", 0) ;
        } else {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Guide", 8) ;
        }
    }
    /// <summary>
    /// The asagao hint takes priority. check_asagao 1 moves Ototo to state 2 before the usual
    /// first-talk check, and from state 2 every talk tries the origami trade.
    /// </summary>
    private void OtotoTalk () {
        if (check_asagao == 1) {
            check_asagao = 2 ;
            event_ototo = 2 ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Event_01", 0) ;
        } else if (event_ototo == 0) {
            event_ototo = 1 ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Ototo", 0) ;
        } else if (event_ototo == 2) {
            UseOrigami02 () ;
        } else {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Ototo", 4) ;
        }
    }
    /// <summary>
    /// With event_neko at 0 every talk tries the origami_03 trade. With 1 it shows the follow-up
    /// line.
    /// </summary>
    private void NekoTalk () {
        if (event_neko == 0) {
            UseOrigami03 () ;
        } else if (event_neko == 1) {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Neko", 2) ;
        }
    }
    /// <summary>
    /// Branches are checked in order. Holding item_ohineri_02 moves Tanukichi to state 2. The
    /// fallen ohineri being visible gives another hint. States 0 and 1 show introduction lines, and
    /// state 2 tries the handover. Each branch except the last also switches to pose 2.
    /// </summary>
    private void TanukichiTalk () {
        if (item.ItemHaving("item_ohineri_02") && event_tanukichi != 2) {
            event_tanukichi = 2 ;
            st08_tanukichi[1].SetActive (false) ;
            st08_tanukichi[2].SetActive (true) ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Tanukichi", 8) ;
        } else if ( st08_ohineri[2].activeSelf && event_tanukichi != 2 ) {
            st08_tanukichi[1].SetActive (false) ;
            st08_tanukichi[2].SetActive (true) ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Tanukichi", 18) ;
        } else if (event_tanukichi == 0) {
            event_tanukichi = 1 ;
            st08_tanukichi[1].SetActive (false) ;
            st08_tanukichi[2].SetActive (true) ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Tanukichi", 0) ;
        } else if (event_tanukichi == 1) {
            st08_tanukichi[1].SetActive (false) ;
            st08_tanukichi[2].SetActive (true) ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Tanukichi", 4) ;
        } else if (event_tanukichi == 2) {
            UseOhineri02 () ;
        }
    }
    /// <summary>
    /// The first talk sets event_uriko to 1. The second talk attempts the origami trade, and later
    /// talks do nothing.
    /// </summary>
    private void UrikoTalk () {
        if (event_uriko == 0) {
            event_uriko = 1 ;
            AudioController.Play ("upscreen") ;
            TextShow ("Chara_Uriko", 2) ;
        } else if (event_uriko == 1) {
            UseOrigami01 () ;
        }
    }
    /// <summary>
    /// Until the firework is used, each talk tries UseFireWork. Afterwards the first talk moves to
    /// state 2 and the following ones repeat the last line.
    /// </summary>
    private void KusuriTalk () {
        if (event_kusuri == 1) {
            event_kusuri = 2 ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Kusuri", 0) ;
        } else if (event_kusuri == 2) {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Kusuri", 6) ;
        } else {
            UseFireWork () ;
        }
    }
    /// <summary>
    /// The fortuneteller stays silent until clear_flg is above 0. The first talk after that sets
    /// event_fortuneteller, and later talks repeat the second line.
    /// </summary>
    private void UranaiTalk () {
        if (event_fortuneteller == 1) {
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Fortuneteller", 4) ;
        } else if ( clear_flg > 0 ) {
            event_fortuneteller = 1 ;
            UpscreenShow ("TextUp", "upscreen") ;
            TextShow ("Chara_Fortuneteller", 0) ;
        }
    }
    /// <summary>
    /// A num of 3 closes the book back to page 1 and reopens the item view without the usual sound.
    /// Any other value turns a page with a sound and a fade.
    /// </summary>
    public void NextPage ( int num ) {
        if ( num == 3 ) {
            st08_book_page[1].SetActive (true) ;
            st08_book_page[3].SetActive (false) ;
            UpscreenClose () ;
            UpscreenShow ("item_book_02", "soundoff") ;
        } else {
            AudioController.Play ("st08_page") ;
            StartCoroutine (NextPageAction ( num )) ;
        }
    }
    /// <summary>
    /// Stores ending 2, stops the countdown so it cannot reach BtnTrue, and shows the result text.
    /// clear_flg stays 5.
    /// </summary>
    public void BtnYes () {
        AudioController.StopMusic ( 2f ) ;
        AudioController.PlayMusic ( "true" ) ;
        PlayerPrefs.SetInt ( "Ending", 2 ) ;
        AudioController.Play ( "upscreen" ) ;
        if ( game_timer != null ) {
            StopCoroutine ( game_timer ) ;
        }
        game_timer = null ;
        order_obj.SetActive ( false ) ;
        EventMode ( false ) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear_02" , 0) ;
    }
    /// <summary>
    /// Same as BtnYes but stores ending 1, and the stage music keeps playing.
    /// </summary>
    public void BtnNo () {
        PlayerPrefs.SetInt ( "Ending", 1 ) ;
        AudioController.Play ( "upscreen" ) ;
        if ( game_timer != null ) {
            StopCoroutine ( game_timer ) ;
        }
        game_timer = null ;
        order_obj.SetActive ( false ) ;
        EventMode ( false ) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear_01" , 0) ;
    }
    /// <summary>
    /// Reached when the countdown runs out with no choice. It stores ending 3 and sets clear_flg to
    /// 6, so each following close advances the light, dark and end sequence.
    /// </summary>
    public void BtnTrue () {
        PlayerPrefs.SetInt ( "Ending", 3 ) ;
        AudioController.StopMusic ( ) ;
        clear_flg = 6 ;
        order_obj.SetActive ( false ) ;
        EventMode ( false ) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear_03" , 0) ;
    }
    /// <summary>
    /// At about 60 frames per second, deltaTime is roughly 0.0167, so about 300 frames pass before
    /// the count reaches 5. Once the latch is set, the count stops growing.
    /// </summary>
    private void St08_AmeTimer () {
        if (ame_cnt >= 5.0f && ! ame_flg) {
            ame_flg = true ;
            StartCoroutine (St08_AmeKawaii()) ;
        } else {
            ame_cnt += Time.deltaTime ;
        }
    }
    /// <summary>
    /// Stops the flute, fades the rain elements in turn, drops the ohineri in two steps and finally
    /// removes both rain objects. With those gone, StageUpdate no longer runs the timer.
    /// </summary>
    private IEnumerator St08_AmeKawaii () {
        EventMode (true) ;
        AudioController.Stop ("fue" , 1f) ;
        AudioController.PlayMusic ("stage") ;
        st08_ame[2].GetComponent<TweenAlpha>().PlayForward () ;
        yield return new WaitForSeconds ( 2f) ;
        st08_ame[3].GetComponent<TweenAlpha>().PlayForward () ;
        yield return new WaitForSeconds ( 2f) ;
        UpscreenClose () ;
        st08_ohineri[1].SetActive (true) ;
        yield return new WaitForSeconds ( 1f) ;
        st08_ohineri[2].SetActive (true) ;
        yield return new WaitForSeconds ( 2f) ;
        st08_ame[0].GetComponent<TweenAlpha>().PlayForward () ;
        yield return new WaitForSeconds ( 2f) ;
        // Disabling st08_ame[0] ends the timer condition, and disabling st08_ame[1] turns off the
        // stage-performance tap.
        st08_ame[0].SetActive (false) ;
        st08_ame[1].SetActive (false) ;
        EventMode (false) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Stage" , 2) ;
    }
    /// <summary>
    /// Plays the unlock sound, returns to the counter screen, hides the first panel and makes the
    /// opened drawer tappable.
    /// </summary>
    private IEnumerator OpenLockDrawer () {
        EventMode ( true ) ;
        AudioController.Play ( "comm_lock" ) ;
        yield return new WaitForSeconds ( 1f ) ;
        EventMode ( false ) ;
        UpscreenClose () ;
        UpscreenShow ( "Sc07_Counter", "upscreen" ) ;
        TextShow ("Common_01",0) ;
        st08_input_obj_01.SetActive (false) ;
        // The second entry of the drawer array starts without an active collider and becomes
        // tappable only here.
        up_screen.sc07_drawer_open[1].GetComponent<Collider>().enabled = true ;
    }
    /// <summary>
    /// Swaps item_book_01 for item_book_02 after the unlock sound.
    /// </summary>
    private IEnumerator OpenLockBook () {
        EventMode ( true ) ;
        AudioController.Play ( "comm_lock" ) ;
        yield return new WaitForSeconds ( 1f ) ;
        EventMode ( false ) ;
        ItemUse ("item_book_01") ;
        GetBook_02 () ;
    }
    /// <summary>
    /// num 1 hides page 1 and shows page 2 after a one-second fade, and num 2 moves from page 2 to
    /// page 3 the same way. page 0 carries the shared fade tween, which is rewound each time.
    /// </summary>
    private IEnumerator NextPageAction ( int num ) {
        TweenAlpha tween = st08_book_page[0].GetComponent<TweenAlpha>();
        GameObject prev = null ;
        GameObject next = null ;
        if (num == 1) {
            prev = st08_book_page[1] ;
            next = st08_book_page[2] ;
        } else if (num == 2) {
            prev = st08_book_page[2] ;
            next = st08_book_page[3] ;
        }
        EventMode (true) ;
        prev.SetActive ( false ) ;
        tween.ResetToBeginning () ;
        tween.PlayForward () ;
        yield return new WaitForSeconds ( 1f ) ;
        next.SetActive ( true ) ;
        EventMode (false) ;
        // Reaching page 3 before the origami is made sets check_asagao, so the next Ototo talk
        // starts his book event.
        if (num == 2 && make_asagao == 0) {
            check_asagao = 1 ;
            TextShow ("Stage",4) ;
        }
    }
    /// <summary>
    /// Closes the view and waits two seconds with input blocked, then grants item_origami_03.
    /// </summary>
    private IEnumerator MakeAsagao () {
        UpscreenClose () ;
        EventMode ( true ) ;
        AudioController.Play ( "st08_paper" ) ;
        yield return new WaitForSeconds ( 2f ) ;
        EventMode ( false ) ;
        GetOrigami03 () ;
    }
    /// <summary>
    /// clear_flg is set to 4 first, so a repeat visit to screen 0 cannot start this again. Both
    /// button bars are locked, the banners are hidden, and progress is sent and saved.
    /// </summary>
    private IEnumerator ClearEvent_01 ( ) {
        clear_flg = 4 ;
        btn.top_limiter = true ;
        btn.bottom_limiter = true ;
        ScreenActive(false) ;
        // The top banner is hidden on every device except when the stored terminal string equals
        // ios_tablet. The two bottom banners are always hidden.
        if ( PlayerPrefs.GetString ("use_terminal", "") != "ios_tablet" ) {
            AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[] { "上段バナー" });
        }
        AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[] { "下段バナー" });
        AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[] { "下段バナーUP" });
        StartCoroutine (ui.clear.ServerSend ()) ;
        ui.clear.StageSave () ;
        ads_limiter = true ;
        AudioController.StopMusic ( 1.5f ) ;
        StartCoroutine ( top_fade.FadeOut ( 1.5f , 1f ) ) ;
        // Both bars fade out together. Then only the bottom one is restored, and only the bottom
        // lock is lifted, so the top bar stays faded and locked.
        yield return StartCoroutine ( bottom_fade.FadeOut ( 1.5f , 1f ) ) ;
        yield return StartCoroutine ( bottom_fade.FadeIn ( 0.01f , 0f ) ) ;
        btn.bottom_limiter = false ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear" , 0) ;
    }
    /// <summary>
    /// Reveals the base, then the text after 1 second and the button after 2 more, and only then
    /// starts the countdown.
    /// </summary>
    private IEnumerator OrderShow () {
        EventMode ( true ) ;
        order_obj.SetActive ( true ) ;
        order_base.SetActive ( true ) ;
        yield return new WaitForSeconds ( 1f ) ;
        order_text.SetActive ( true ) ;
        yield return new WaitForSeconds ( 2f ) ;
        btn_order.SetActive ( true ) ;
        // The handle is stored before the coroutine starts, so that BtnYes or BtnNo can stop it.
        game_timer = null ;
        game_timer = GameTimer () ;
        StartCoroutine ( game_timer ) ;
    }
    /// <summary>
    /// The loop runs for i from 7 down to 0, which is eight 1-second waits. One more frame then
    /// passes before BtnTrue, about 8 seconds after the button appears.
    /// </summary>
    private IEnumerator GameTimer () {
        for ( int i = 7 ; i >= 0 ; i-- ) {
            yield return new WaitForSeconds ( 1f ) ;
        }
        yield return null ;
        BtnTrue () ;
    }
    /// <summary>
    /// Starts the six light tweens in pairs at 1-second steps, then waits 2 seconds so the last
    /// pair can finish before the text.
    /// </summary>
    private IEnumerator HideLight () {
        EventMode ( true ) ;
        sc00_light[0].PlayForward () ;
        sc00_light[1].PlayForward () ;
        yield return new WaitForSeconds ( 1f ) ;
        sc00_light[2].PlayForward () ;
        sc00_light[3].PlayForward () ;
        yield return new WaitForSeconds ( 1f ) ;
        sc00_light[4].PlayForward () ;
        sc00_light[5].PlayForward () ;
        yield return new WaitForSeconds ( 2f ) ;
        EventMode ( false ) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear_03" , 24) ;
    }
    private IEnumerator ShowDark () {
        EventMode ( true ) ;
        st08_dark.GetComponent<TweenAlpha>().PlayForward () ;
        yield return new WaitForSeconds ( 3f ) ;
        EventMode ( false ) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear_03" , 28) ;
    }
    private IEnumerator ShowEnd () {
        EventMode ( true ) ;
        st08_dark.GetComponent<TweenAlpha>().PlayReverse () ;
        st08_end.GetComponent<TweenAlpha>().PlayForward () ;
        yield return new WaitForSeconds ( 4f ) ;
        EventMode ( false ) ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Clear_03" , 30) ;
    }
    /// <summary>
    /// Hides the screens and bottom bar, sends and saves progress again, and loads the Ending scene
    /// while the screen fades over 2 seconds.
    /// </summary>
    private IEnumerator MoveEnding ( ) {
        UpscreenClose () ;
        ScreenActive ( false ) ;
        ui.tool.bottom.obj.SetActive ( false ) ;
        StartCoroutine (ui.clear.ServerSend ()) ;
        ui.clear.StageSave () ;
        AudioController.StopMusic ( 2f ) ;
        yield return StartCoroutine ( SceneMove ( "Ending" , ui.top_fade.FadeIn ( 2f , 0f ) ) ) ;
    }
    /// <summary>
    /// Fades the music out over 2 seconds with input blocked, then sets clear_flg to 2. Closing
    /// this text sets 3, which hides Ototo.
    /// </summary>
    private IEnumerator AllClear ( ) {
        EventMode ( true ) ;
        AudioController.StopMusic ( 2f ) ;
        yield return new WaitForSeconds ( 2f ) ;
        EventMode ( false ) ;
        AudioController.PlayMusic ( "ending" ) ;
        clear_flg = 2 ;
        UpscreenShow ("TextUp", "upscreen") ;
        TextShow ("Event_04" , 0) ;
    }
}
