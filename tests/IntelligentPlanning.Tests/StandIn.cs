using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// Where test.sh started the stand-in servers, and the captcha codes the platform stand-in logs
	/// (a test can't read the picture).
	/// </summary>
	public static class StandIn
	{
		public static string PlatformUrl => Environment.GetEnvironmentVariable("STANDIN_PLATFORM_URL") ?? "http://127.0.0.1:18080";

		public static string VendorUrl => Environment.GetEnvironmentVariable("INTELLIGENTPLANNING_VENDOR_URL") ?? "http://127.0.0.1:18081/";

		/// <summary>The code of the newest captcha the platform stand-in made.</summary>
		public static string LastCaptchaCode()
		{
			string path = Environment.GetEnvironmentVariable("STANDIN_LOG");
			for (int i = 0; i < 50; i++)
			{
				string line;
				using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (var reader = new StreamReader(stream))
				{
					line = reader.ReadToEnd().Split('\n').LastOrDefault(t => t.StartsWith("captcha "));
				}
				if (line != null)
				{
					return line.Trim().Split(' ').Last();
				}
				Thread.Sleep(100);
			}
			return "";
		}
	}
}
