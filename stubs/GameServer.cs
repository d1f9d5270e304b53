// Stand-in for the game server: a small HTTP server on 127.0.0.1 (a free port). It serves each stage's
// hint files (placeholder texts, one set for each stage in this build) and takes the stage-clear report,
// printing it. The example host and the tests start it and point ServerExamination.BaseURL at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Collections.Generic;

public class GameServer : IDisposable
{
	static readonly int[] stages = { 0, 1, 6, 7, 8 };
	readonly HttpListener listener = new HttpListener();
	public readonly List<string> reports = new List<string>();
	public string BaseURL { get; private set; }

	public GameServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		BaseURL = "http://127.0.0.1:" + port + "/nightmarket/";
		listener.Prefixes.Add(BaseURL);
		listener.Start();
		listener.BeginGetContext(OnRequest, null);
	}

	void OnRequest(IAsyncResult result)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(OnRequest, null);
		}
		catch(Exception)
		{
			return;
		}
		string path = context.Request.Url.AbsolutePath.Substring("/nightmarket/".Length);
		string body = string.Empty;
		int status = 404;
		Console.WriteLine("[server] " + context.Request.HttpMethod + " " + path);
		if(context.Request.HttpMethod == "POST" && path == "clear")
		{
			string report = new StreamReader(context.Request.InputStream).ReadToEnd();
			lock(reports) reports.Add(report);
			Console.WriteLine("[server] clear report " + report);
			status = 200;
		}
		else
		{
			// stageNN/hint01.json, stageNN/hint02.json, stageNN/answer.json
			string[] parts = path.Split('/');
			if(parts.Length == 2 && parts[0].StartsWith("stage") && int.TryParse(parts[0].Substring(5), out int stage) && Array.IndexOf(stages, stage) >= 0)
			{
				string key = parts[1] == "answer.json" ? "answer" : "hint";
				if(parts[1] == "hint01.json" || parts[1] == "hint02.json" || parts[1] == "answer.json")
				{
					body = JsonSerializer.Serialize(new Dictionary<string, string> { { key, "Stage " + stage + " " + parts[1].Replace(".json", string.Empty) } });
					status = 200;
				}
			}
		}
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.StatusCode = status;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	public void Dispose()
	{
		listener.Close();
	}
}
