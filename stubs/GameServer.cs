// A plain stand-in for the game's web server: it serves the files of one folder for any host name on a
// loopback port (the code's host names reach it through the proxy setting) and takes posted forms.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web;

public class GameServer
{
	public string Folder;
	public readonly int Port;
	public readonly List<NameValueCollection> Posts = new List<NameValueCollection> ();
	readonly HttpListener listener = new HttpListener ();

	public GameServer (string folder)
	{
		Folder = folder;
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		Port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop ();
		listener.Prefixes.Add ("http://*:" + Port + "/");
		listener.Start ();
		listener.BeginGetContext (Serve, null);
	}

	void Serve (IAsyncResult result)
	{
		HttpListenerContext context = listener.EndGetContext (result);
		listener.BeginGetContext (Serve, null);
		HttpListenerRequest request = context.Request;
		if (request.HttpMethod == "POST") {
			NameValueCollection form = HttpUtility.ParseQueryString (new StreamReader (request.InputStream).ReadToEnd ());
			Posts.Add (form);
			Console.WriteLine ("server: POST " + request.RawUrl + " " + string.Join (", ", form.AllKeys.Select (k => k + "=" + form [k])));
		} else {
			string path = Path.Combine (Folder, request.Url.AbsolutePath.TrimStart ('/'));
			if (File.Exists (path)) {
				byte[] body = File.ReadAllBytes (path);
				context.Response.OutputStream.Write (body, 0, body.Length);
			} else {
				context.Response.StatusCode = 404;
			}
		}
		context.Response.Close ();
	}
}
