using System;
using UnityEngine;
using UnityEngine.UI;

public class NGUIActPackage : MonoBehaviour {

	public delegate void UniWebComplete(bool success);
	[SerializeField]
	private GameObject frame;
	[SerializeField]
	private UIBasicSprite sprite;

	public UniWebComplete OnUniWebComplete;
	public bool ViewStat{
		get{
			return frame.activeSelf;
		}
		set{
			frame.SetActive(value);
			if(webviewobj!=null)
			{
				webviewobj.SetVisibility (value);
			}
		}
	}

	private bool view_stat;
	private bool autoshow;

	private int rate;
	private string installed;

	private InstallCheckPlugin ic;

	private WebViewObject webviewobj;
	private UniWebView uniwebview;
	private string errmessage;
	private Collider2D spritecoll2d;

	private bool isinit = false;
	private UniWebViewEdgeInsets insets;

	void Awake()
	{
		errmessage = string.Empty;

		if(frame.activeSelf)frame.SetActive(false);
		rate = PlayerPrefs.GetInt("actadrate", 10);
		installed = PlayerPrefs.GetString("actadpackage", string.Empty);
		ic = this.gameObject.AddComponent<InstallCheckPlugin>();


		spritecoll2d = sprite.GetComponent<Collider2D>();

		if(webviewobj == null)
		{
			webviewobj = this.gameObject.AddComponent<WebViewObject>();
			webviewobj.Init(
				(msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
		},
		false,
		"",
		null,
		null,
		true
		);
		}
	}

	void Start () {
	}

	public bool EnableDisplay(){
		if (AdUtility.IsAd && !ic.isInstalled (installed) && (rate > UnityEngine.Random.Range (1, 10))) {
			SetUniWebViewMargin ();
			Debug.Log ("ActAd: Display OK");
			return true;
		} else {
			Debug.Log ("ActAd: dont Displayed");
			spritecoll2d.enabled = false;
			return false;
		}
	}

	public void Display()
	{
		if(!isinit){
			AdExtension.AdDebug.LogWarning("ActPackage--->Init Err!!");
			return;
		}
		Debug.Log("ActPackage--->Display start!!!!!!!");
		ViewStat = true;
	}

	public void Close()
	{
		if(!isinit){
			AdExtension.AdDebug.LogWarning("ActPackage--->Init Err!!");
			return;
		}
		Debug.Log("ActPackage--->Close start!!!!!!!");
	
		ViewStat = false;
	}

	private void SetUniWebViewMargin()
	{
		var min = UICamera.mainCamera.WorldToScreenPoint(spritecoll2d.bounds.min);
		var max = UICamera.mainCamera.WorldToScreenPoint(spritecoll2d.bounds.max);
		int left = (int)min.x;
		int top = (int)min.y;
		int right = Screen.width - (int)max.x;
		int bottom = Screen.height - (int)max.y;
		spritecoll2d.enabled = false;
		webviewobj.SetMargins (left, bottom, right, top);
		try
		{
			webviewobj.LoadURLWithData (GetAccessURL ());
			isinit = true;
		}
		catch(Exception)
		{
			isinit = false;
		}
	}

	private string GetAccessURL()
	{
		string fid = string.Empty;
		#if UNITY_ANDROID
		fid = "10238";
		string os = "android";
		string version = "102";
		#else
		fid = "10240";
		string os = "iphone";
		string version = "100";
		#endif

		string testurl = PublicMethod.StringBuild(ServerExamination.BaseURL.TrimEnd('/').Replace("nightmarket",string.Empty) 
			,"api/escape/actpackage.php" 
			,"?fid=" 
			,fid
			,"&os=" 
			,os
			,"&version=" 
			,version
			,"&unique_id=" 
			,Crypt.Decrypt(PlayerPrefs.GetString("クッキー")));

		Debug.Log("ActWebViewURL------>URL：" + testurl);

		return testurl;
	}

	#region UniWeb
	public void LoadUniWebView(){
		ViewStat = true;
	}

	public void Reload()
	{
	}
	#endregion
}
