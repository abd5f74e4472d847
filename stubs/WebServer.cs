// Stands in for the game's web server and the internet beyond this machine: a plain HTTP listener on
// loopback. It answers currentversion.php with Version (none set: 404 Not Found) and any other
// request, such as the connection check's, with an empty 200. Serve maps the named hosts to it
// (Host.HostMap, for WWW) and makes it .NET's default web proxy (for WebClient and HttpWebRequest),
// so no request leaves this machine. Host.Reset clears Version.
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

public static class WebServer
{
	public static string Version;
	static TcpListener listener;
	static string address;

	static WebServer()
	{
		Host.Resetting += () => { Version = null; };
	}

	/// Starts the listener on a free port once; maps each named host to it.
	public static void Serve(params string[] hosts)
	{
		if (listener == null)
		{
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			address = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
			WebProxy proxy = new WebProxy("http://" + address);
			WebRequest.DefaultWebProxy = proxy;
			HttpClient.DefaultProxy = proxy;
			Task.Run(Accept);
		}
		foreach (string host in hosts)
			Host.HostMap[host] = address;
	}

	static async Task Accept()
	{
		while (true)
		{
			TcpClient client = await listener.AcceptTcpClientAsync();
			_ = Task.Run(() => Answer(client));
		}
	}

	// One request a connection: the request line, the headers skipped, the reply, then close.
	static void Answer(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			string path = request.Length > 1 ? request[1].Split('?')[0] : "";
			string version = Version;
			bool versionFile = path.EndsWith("/currentversion.php");
			string status = versionFile && version == null ? "404 Not Found" : "200 OK";
			string body = versionFile ? version ?? "" : "";
			byte[] reply = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: "
				+ Encoding.UTF8.GetByteCount(body) + "\r\nConnection: close\r\n\r\n" + body);
			stream.Write(reply, 0, reply.Length);
		}
	}
}
