// Stand-in for the betting platform and vendor servers that can't be had here: one program, two HttpListener
// ports on 127.0.0.1. Usage: mono StandIn.exe --platform 18080 --vendor 18081 --data stubs/StandIn/data
// Build: dotnet build stubs/StandIn/StandIn.csproj -o /tmp/standin. Point the client at it with
// INTELLIGENTPLANNING_VENDOR_URL=http://127.0.0.1:18081/ ; the vendor's line table then names the platform port.
// The platform prints each captcha's code to the console, for scripted runs that can't read the picture.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace StandIn
{
	/// <summary>One request: what a handler reads and how it answers.</summary>
	public class Req
	{
		public HttpListenerContext Ctx;
		public string Method;
		public string Path;   // no leading '/', no query
		public string Body;

		public string Query(string name) { return Ctx.Request.QueryString[name] ?? ""; }
		public string Header(string name) { return Ctx.Request.Headers[name] ?? ""; }
		public string ClientIP { get { return Ctx.Request.RemoteEndPoint.Address.ToString(); } }

		public void Reply(int status, string contentType, byte[] data)
		{
			var r = Ctx.Response;
			r.StatusCode = status;
			r.ContentType = contentType;
			r.Headers["Date"] = DateTime.UtcNow.ToString("r");
			r.ContentLength64 = data.Length;
			r.OutputStream.Write(data, 0, data.Length);
			r.OutputStream.Close();
		}
		public void Json(object o, int status = 200)
		{
			Reply(status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o)));
		}
		public void Text(string s, int status = 200, string type = "text/plain; charset=utf-8")
		{
			Reply(status, type, Encoding.UTF8.GetBytes(s));
		}
	}

	public static class Program
	{
		/// <summary>Mono's libgdiplus corrupts its heap when pictures are drawn at once: both servers draw under this.</summary>
		public static readonly object Drawing = new object();

		public static int Main(string[] args)
		{
			int platformPort = 0, vendorPort = 0;
			string dataDir = "stubs/StandIn/data";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--platform") platformPort = int.Parse(args[i + 1]);
				else if (args[i] == "--vendor") vendorPort = int.Parse(args[i + 1]);
				else if (args[i] == "--data") dataDir = args[i + 1];
			}
			if (platformPort == 0 && vendorPort == 0)
			{
				Console.Error.WriteLine("usage: StandIn.exe --platform PORT --vendor PORT [--data DIR]");
				return 2;
			}
			string platformUrl = "http://127.0.0.1:" + platformPort;
			if (platformPort != 0)
			{
				var platform = new Platform(Path.Combine(dataDir, "platform.json"));
				Serve(platformPort, platform.Handle);
				Console.WriteLine("platform stand-in on " + platformUrl + "/");
			}
			if (vendorPort != 0)
			{
				var vendor = new Vendor(dataDir, platformUrl);
				Serve(vendorPort, vendor.Handle);
				Console.WriteLine("vendor stand-in on http://127.0.0.1:" + vendorPort + "/");
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		static void Serve(int port, Action<Req> handler)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext ctx = listener.GetContext();
					ThreadPool.QueueUserWorkItem(_ => Dispatch(ctx, handler));
				}
			}) { IsBackground = true }.Start();
		}

		static void Dispatch(HttpListenerContext ctx, Action<Req> handler)
		{
			var req = new Req { Ctx = ctx, Method = ctx.Request.HttpMethod, Path = ctx.Request.Url.AbsolutePath.TrimStart('/') };
			try
			{
				using (var sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) req.Body = sr.ReadToEnd();
				Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + req.Method + " " + ctx.Request.Url.PathAndQuery);
				handler(req);
			}
			catch (Exception ex)
			{
				Console.WriteLine("error: " + ex.Message);
				try { req.Json(new { title = ex.Message, status = 500 }, 500); } catch { }
			}
		}
	}
}
