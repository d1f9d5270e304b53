using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using AdExtension;

public class TitleManager : GameManager {
	ServerCheck server_check;

	public NGUIActPackage actpackage;
	public AdEscapeBanner adescapebanner;
	public GameObject btn_report;
	public GameObject btn_policy;
	public TweenAlpha title_frame;
	public TweenAlpha btn_frame_a;
	public TweenAlpha btn_frame_b;
	public TweenAlpha btn_frame_c;
	public GameObject btn_start;
	public GameObject btn_select;
	public GameObject btn_start2;
	public GameObject btn_select2;
	public GameObject btn_omake;
	public GameObject[] lights;
	public GameObject exit;
	public GameObject bad_end;
	public GameObject normal_end;
	public GameObject true_end;


	string policy_url = "https://game-studio.example/api/template/escape/privacypolicy.html";


	protected override void Awake(){
		base.Awake ();

		CheckDevice ();

		if(PlayerPrefs.GetString("CheckEnding", "false") == "false"){
		}else{
			if (PlayerPrefs.GetInt ("Ending", -1) == 1) {
				bad_end.SetActive (true);
				exit.SetActive (true);
			} else if (PlayerPrefs.GetInt ("Ending", -1) == 2) {
				normal_end.SetActive (true);
				lights [0].SetActive (true);
				lights [1].SetActive (true);
			} else if (PlayerPrefs.GetInt ("Ending", -1) == 3) {
				true_end.SetActive (true);
				exit.SetActive (true);
			}
		}

		title_frame.ResetToBeginning ();
		btn_frame_a.ResetToBeginning ();
		btn_frame_b.ResetToBeginning ();
		btn_frame_c.ResetToBeginning ();
	}

	protected override IEnumerator Start(){
		server_check = GetServerCheck ();

		#if UNITY_IPHONE || UNITY_ANDROID
		if (Singleton<AdInterstitial>.Instance != null) {
			Singleton<AdInterstitial>.Instance.Init();
		}
		#endif

		if (PlayerPrefs.GetString ("title_events", "none") == "servercheck") {
			BootEvent ();
		} else {
			ActAdsEvent ();
		}
		yield return StartCoroutine (ui.top_fade.FadeOut (0.01f, 1f));
	}

	protected override void StageUpdate(){
		base.StageUpdate ();
	}

	public IEnumerator ShowTitle(){

		if (server_check != null) {
			server_check.loading_label.SetActive (false);
		}

		PlayerPrefs.SetString ("title_events", "title");
		yield return new WaitForSeconds (1f);

		btn_policy.SetActive (true);

		AudioController.Play ("title_call");
		title_frame.PlayForward ();

		yield return new WaitForSeconds (title_frame.duration);

		if(PlayerPrefs.GetString ("CheckEnding", "false") == "true"){
			btn_frame_c.PlayForward ();
		}else{
			btn_frame_a.PlayForward ();
		}
		btn_frame_b.PlayForward ();

		yield return new WaitForSeconds (btn_frame_a.duration);
		if(PlayerPrefs.GetString ("CheckEnding", "false") == "true"){
			btn_start2.GetComponent<Collider2D> ().enabled = true;
			btn_select2.GetComponent<Collider2D> ().enabled = true;
			btn_omake.GetComponent<Collider2D> ().enabled = true;
		}else{
			btn_start.GetComponent<Collider2D> ().enabled = true;
			btn_select.GetComponent<Collider2D> ().enabled = true;
		}
		btn_report.GetComponent<Collider2D> ().enabled = true;
		btn_policy.GetComponent<Collider2D> ().enabled = true;

		if(PlayerPrefs.GetString("ending_flg", "false") == "true"){
			if (PlayerPrefs.GetInt ("Ending", -1) == 1) {
				//悪ENDのBGM
				AudioController.PlayMusic ("bad");
			} else if(PlayerPrefs.GetInt ("Ending", -1) == 2){
				//普通ENDのBGM
				AudioController.PlayMusic ("normal");
			} else if(PlayerPrefs.GetInt ("Ending", -1) == 3){
				//真END
				AudioController.PlayMusic ("true");
			}
			PlayerPrefs.SetString("ending_flg", "false");
		}else{
			AudioController.PlayMusic ("title");
		}
	}

	public void ActPackageClose(){
			AudioController.Play ("btn_close");
			adescapebanner.Show();
			actpackage.Close ();
			actpackage.gameObject.SetActive (false);
			StartCoroutine (ShowTitle ());
	}

	public void BtnPolicy(){
		Application.OpenURL (policy_url);
	}

	public void BtnYakiu(){
		AudioController.StopMusic (0.5f);
		AudioController.Play ("st02_dog_01");
		StartCoroutine (SingletonMonoBehaviour<GameManager>.Instance.SceneMove ("Yakiu", SingletonMonoBehaviour<GameManager>.Instance.ui.top_fade.FadeIn (1f, 0f)));
		btn.system_limiter = true;
	}

	private void BootEvent(){
		actpackage.gameObject.SetActive (false);
		StartCoroutine (ShowTitle ());
	}
		
	private void ActAdsEvent(){
		if (AdUtility.IsAd) {
			adescapebanner.Init ();
			if (actpackage.EnableDisplay ()) {
				actpackage.LoadUniWebView ();
			}
		} else {
			BootEvent ();
		}
	}

	private void CheckDevice(){
		if (DeviceInfo.IsTablet) {
			PlayerPrefs.SetString ("use_terminal", "and_tablet");
		} else {
			PlayerPrefs.SetString ("use_terminal", "smartphone");
		}
	}

	private ServerCheck GetServerCheck(){
		Scene server_check = SceneManager.GetSceneByName ("ServerCheck");
		if (server_check.isLoaded) {
			GameObject[] rootlist = server_check.GetRootGameObjects ();
			foreach (GameObject obj in rootlist) {
				ServerCheck lay = obj.GetComponent<ServerCheck> ();
				if (lay != null) {
					return lay;
				}
			}
		}
		return null;
	}

	private void OnActPackageLoad(bool issucces, string message){

		if(issucces)
		{
			actpackage.Display ();
		}
		else{
			StartCoroutine (ShowTitle ());
		}
		Debug.Log (issucces);
		Debug.Log ("actpackage------------>" + message);
	}
}
