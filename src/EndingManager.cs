using UnityEngine;
using System.Collections;

#if PLATFORM_ANDROID
	using UnityEngine.Advertisements;
#endif
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndingManager : GameManager {

    private UI_Fade top_fade;
    private UI_Fade bottom_fade;
    public GameObject end_obj;
    public GameObject[] end_backs;
    public GameObject[] end_chara_01;
    public GameObject[] end_chara_02;
    public GameObject[] end_chara_03;
    public GameObject result_obj;
    public GameObject ending_logo;
    public GameObject[] ending_texts;
    public GameObject btn_home;
    public GameObject result_review;
    public GameObject result_sns;
    public GameObject btn_stamp;

    protected override void Awake() {

        base.Awake();
        top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
        bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();
        top_fade.Init(0f);
        bottom_fade.Init(0f);
    }

    protected override IEnumerator Start()
    {
        PlayerPrefs.SetString("ending_flg", "true");
        //1.動作前処理：初期化・動作前の演出
        item.InitItem();
        up_screen.InitUpscreen();
        yield return new WaitForSeconds(1f);

        if (PlayerPrefs.GetInt("Ending", 1) == 1)
        {
            AudioController.PlayMusic("bgs");
        }
        if (PlayerPrefs.GetInt("Ending", 1) == 3)
        {
            AudioController.PlayMusic("true");
        }

        yield return StartCoroutine(ui.top_fade.FadeOut(2f, 1f));
        bottom_fade.gameObject.SetActive(true);
        ads_limiter = true;

        if (PlayerPrefs.GetInt("Ending", 1) == 1)
        {
            yield return StartCoroutine(bottom_fade.FadeIn(0.01f,0f));
            ending_texts[0].SetActive(true);
            Ending_0101();
        }else if(PlayerPrefs.GetInt("Ending", 1) == 2)
        {
            ending_texts[1].SetActive(true);
            StartCoroutine(Ending_0201());
        }else if (PlayerPrefs.GetInt("Ending", 1) == 3)
        {
            ending_texts[2].SetActive(true);
            StartCoroutine(Ending_0301());
        }
    }

    // 毎フレーム処理
    protected override void StageUpdate() {

    }

    // ギミック毎の処理
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null) {
        string obj3d_name = string.Empty;
        string obj2d_name = string.Empty;
        if (obj3d != null) {
            obj3d_name = obj3d.name;
            switch (obj3d.name) {
                case "":
                    break;
                default:
                    break;
            }
        }
        if(obj2d != null)
        {
            obj2d_name = obj2d.name;
            switch (obj2d.name)
            {
                case "":
                    break;
                default:
                    break;
            }
        }
    }

    //タップ関連
    public override void TapBtnAction() {
        switch (ui.text.text_gimmic)
        {
            case "ending_02":
                Ending_02Event();
                break;
            default:
                break;
        }
    }

    public override void BackBtnAction() {
        if (PlayerPrefs.GetInt("Ending", 1) == 1)
        {
            EndingEvent_01();
        }
        else if (PlayerPrefs.GetInt("Ending", 1) == 2)
        {
            EndingEvent_02();
        }
        else if (PlayerPrefs.GetInt("Ending", 1) == 3)
        {
            EndingEvent_03();
        }
       
    }


    // 移動イベント関連
    public override void LocationEvent(int screen_num)
    {

        switch (screen_num)
        {
            default:
                break;
        }
    }

    private void EndingEvent_01()
    {
     
        if(intro_flg == 0)
        {
            intro_flg = 1;
            StartCoroutine(Ending_0102());
        }else if(intro_flg == 1)
        {
            intro_flg = 2;
            Ending_0103();
        }else if (intro_flg == 2)
        {
            intro_flg = 3;
            StartCoroutine(Ending_0104());
        }
        else if (intro_flg == 3)
        {
            intro_flg = 4;
            StartCoroutine(ResultShow());
        }
    }
    private void Ending_0101()
    {
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_01", 0);

    }
    private IEnumerator Ending_0102()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_01[0].SetActive(true);
        end_chara_01[0].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_01", 4);

    }

    private void Ending_0103()
    {
        AudioController.StopMusic();
        AudioController.PlayMusic("bad");
        end_chara_01[0].SetActive(false);
        end_chara_01[1].SetActive(true);
        end_backs[1].SetActive(true);
        end_backs[1].GetComponent<TweenAlpha>().PlayForward();
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_01", 14);

    }

    private IEnumerator Ending_0104()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_01[2].SetActive(true);
        yield return new WaitForSeconds(1f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_01", 24);

    }

    private void EndingEvent_02()
    {
        if (intro_flg == 0)
        {
            intro_flg = 1;
            StartCoroutine(Ending_0202());
        }
        else if (intro_flg == 1)
        {
            intro_flg = 2;
            StartCoroutine(Ending_0203());
        }
        else if (intro_flg == 2)
        {
            intro_flg = 3;
            StartCoroutine(Ending_0204());
        }
        else if (intro_flg == 3)
        {
            intro_flg = 4;
            StartCoroutine(Ending_0205());
        }
        else if (intro_flg == 4)
        {
            intro_flg = 5;
            StartCoroutine(Ending_0206());
        }
        else if (intro_flg == 5)
        {
            intro_flg = 6;
            StartCoroutine(ResultShow());
        }
    }

    private IEnumerator Ending_0201()
    {
        end_chara_02[0].SetActive(true);
        end_chara_02[0].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        yield return StartCoroutine(bottom_fade.FadeIn(0.01f,0));
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_02", 0);
        AudioController.PlayMusic("normal");

    }

    private IEnumerator Ending_0202()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_02[0].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_02", 6);

    }

    private IEnumerator Ending_0203()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_backs[1].SetActive(true);
        end_backs[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        end_chara_02[1].SetActive(true);
        end_chara_02[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_02", 12);

    }

    private IEnumerator Ending_0204()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_02[1].GetComponent<TweenAlpha>().PlayReverse();
        end_backs[1].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        end_chara_02[1].SetActive(false);
        end_backs[1].SetActive(false);
        end_chara_02[2].SetActive(true);
        end_chara_02[2].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_02", 16);

    }

    private IEnumerator Ending_0205()
    {
        AudioController.StopMusic(2f);
        ui.tool.bottom.obj.SetActive(false);
        end_chara_02[2].SetActive(false);
        end_chara_02[3].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        end_chara_02[3].SetActive(false);
        end_backs[2].SetActive(true);
        end_backs[2].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_02", 30);

    }

    private IEnumerator Ending_0206()
    {
        AudioController.PlayMusic("stage");
        ui.tool.bottom.obj.SetActive(false);
        end_backs[3].SetActive(true);
        end_backs[3].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_02", 32);

    }

    private void Ending_02Event()
    {
        end_chara_02[2].GetComponent<TweenAlpha>().PlayReverse();
        end_chara_02[3].SetActive(true);
        end_chara_02[3].GetComponent<TweenAlpha>().PlayForward();
    }

    private void EndingEvent_03()
    {
        if (intro_flg == 0)
        {
            intro_flg = 1;
            StartCoroutine(Ending_0302());
        }
        else if (intro_flg == 1)
        {
            intro_flg = 2;
            StartCoroutine(Ending_0303());
        }
        else if (intro_flg == 2)
        {
            intro_flg = 3;
            StartCoroutine(Ending_0304());
        }
        else if (intro_flg == 3)
        {
            intro_flg = 4;
            StartCoroutine(Ending_0305());
        }
        else if (intro_flg == 4)
        {
            intro_flg = 5;
            StartCoroutine(Ending_0306());
        }
        else if (intro_flg == 5)
        {
            intro_flg = 6;
            StartCoroutine(ResultShow());
        }
    }

    private IEnumerator Ending_0301()
    {
        end_chara_03[0].SetActive(true);
        end_chara_03[0].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        yield return StartCoroutine(bottom_fade.FadeIn(0.01f, 0));
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_03", 0);
    }

    private IEnumerator Ending_0302()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_03[0].SetActive(true);
        end_chara_03[0].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        end_backs[1].SetActive(true);
        end_backs[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        end_chara_01[1].SetActive(true);
        end_chara_01[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_03", 4);
    }

    private IEnumerator Ending_0303()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_01[1].GetComponent<TweenAlpha>().PlayReverse();
        end_backs[1].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        end_chara_01[1].SetActive(false);
        end_backs[1].SetActive(false);
        end_chara_03[1].SetActive(true);
        end_chara_03[1].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_03", 12);
    }

    private IEnumerator Ending_0304()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_03[1].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        end_chara_03[1].SetActive(false);
        end_backs[2].SetActive(true);
        end_backs[2].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_03", 18);
    }

    private IEnumerator Ending_0305()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_03[2].SetActive(true);
        end_chara_03[2].GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_03", 24);
    }

    private IEnumerator Ending_0306()
    {
        ui.tool.bottom.obj.SetActive(false);
        end_chara_03[2].GetComponent<TweenAlpha>().PlayReverse();
        yield return new WaitForSeconds(2f);
        end_chara_03[2].SetActive(false);
        ui.tool.bottom.obj.SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Ending_03", 28);
    }

    public void ResultClose()
    {
        result_obj.SetActive(false);
    }

    public void ReviewClose()
    {
        result_review.SetActive(false);
        ending_logo.SetActive(false);
    }

    private IEnumerator ResultShow()
    {
        PlayerPrefs.SetString("CheckEnding", "true");
        ui.tool.obj.SetActive(false); ;
        yield return StartCoroutine(ui.top_fade.FadeIn(3f, 0f));
        end_obj.SetActive(false);
        result_obj.SetActive(true);
        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(ui.top_fade.FadeOut(2f, 1f));
        ending_logo.SetActive(true);
        yield return new WaitForSeconds(2f);
        result_review.SetActive(true);
        result_sns.SetActive(true);
        btn_stamp.SetActive(true);
        btn_home.SetActive(true);
    }


}
