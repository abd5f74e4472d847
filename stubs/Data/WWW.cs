// Part of the Unity engine stand-in: WWW, a real HTTP GET that never leaves this machine (Host.HostMap sends a named host to loopback).
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		string err;
		string body = "";

		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
			{
				Finish(null, "Malformed URL: " + url);
				return;
			}
			string mapped;
			if (Host.HostMap != null && Host.HostMap.TryGetValue(uri.Host, out mapped))
				uri = new Uri(uri.Scheme + "://" + mapped + uri.PathAndQuery);
			IPAddress ip;
			// Any destination that is not loopback fails here with an error and no request,
			// whereas Unity's WWW reaches any host on the network.
			if (!uri.IsLoopback && !(IPAddress.TryParse(uri.Host, out ip) && IPAddress.IsLoopback(ip)))
			{
				Finish(null, "Cannot resolve destination host: " + uri.Host + " (only this machine is reachable)");
				return;
			}
			System.Threading.Interlocked.Increment(ref Host.RequestsOut);
			Task.Run(() => Get(uri));
		}

		async Task Get(Uri uri)
		{
			try
			{
				using (HttpResponseMessage resp = await client.GetAsync(uri))
				{
					string text = await resp.Content.ReadAsStringAsync();
					Finish(text, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase);
				}
			}
			catch (Exception e)
			{
				Finish(null, e.InnerException != null ? e.InnerException.Message : e.Message);
			}
			System.Threading.Interlocked.Decrement(ref Host.RequestsOut);
		}

		void Finish(string text, string error)
		{
			body = text ?? "";
			err = error;
			done = true;
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done ? body : ""; } }
		public override bool keepWaiting { get { return !done; } }
	}
}
