// Stand-ins for the native plug-ins: the web view (WebViewObject; it keeps and prints what it is told and
// loads nothing), UniWebView and UniWebViewEdgeInsets (types only), and the install check (no other app
// is installed on this stand-in device).
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public int[] margins;

	public void Init(Action<string> cb, bool transparent, string ua, Action<string> err, Action<string> ld, bool enable_wk)
	{
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		margins = new int[] { left, top, right, bottom };
		Console.WriteLine("[webview] margins " + left + "," + top + "," + right + "," + bottom);
	}

	public void SetVisibility(bool value)
	{
		Console.WriteLine("[webview] " + (value ? "shown" : "hidden"));
	}

	public void LoadURLWithData(string value)
	{
		url = value;
		Console.WriteLine("[webview] load " + value);
	}
}

public class UniWebView { }

public class UniWebViewEdgeInsets { }

public class InstallCheckPlugin : MonoBehaviour
{
	public bool isInstalled(string package) { return false; }
}
