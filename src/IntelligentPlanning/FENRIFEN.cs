/*
 * Subclass of DDYL that sets the user info index, substitutes a fixed key for any URL containing
 * "demo", and supplies a DdBetRecordProvider.
 */
namespace IntelligentPlanning
{
	using System;

	public class FENRIFEN : DDYL
	{
		protected override string UserInfoIndex => 
			"81";

		public override string GetKey(string pUrl, string key)
		{
			if (pUrl.Contains("demo"))
			{
				key = "YOUR_DEMO_KEY";
			}
			return key;
		}

		protected override BetRecordProviderBase CreateBetRecordProvider()
		{
			return new DdBetRecordProvider();
		}
	}
}
