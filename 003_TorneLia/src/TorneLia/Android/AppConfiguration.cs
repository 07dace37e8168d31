using draviTo;

namespace TorneLia.Android
{
	/// <summary>
	/// TorneLia's settings for the shared screens: the UK fuels network is the default
	/// configuration, searched in the UK; no configured choices, so the network screen offers the
	/// national and international networks; no own privacy policy; station reports allowed and the
	/// network id sent.
	/// </summary>
	public class AppConfiguration : IAppConfiguration
	{
		/// <summary>
		/// The environment variable that holds the key sent with geocoding calls; unset gives an
		/// empty key.
		/// </summary>
		public const string GeolocationKeySetting = "DRAVITO_GEOCODE_KEY";

		/// <summary>
		/// Read once, when the configuration is made (SplashActivity makes one on each launch).
		/// </summary>
		private readonly string mGeolocationKey;

		public AppConfiguration()
		{
			mGeolocationKey = System.Environment.GetEnvironmentVariable(GeolocationKeySetting) ?? string.Empty;
		}

		/// <summary>
		/// The default position is central London.
		/// </summary>
		public double DefaultLatitude => 51.5074;

		public double DefaultLongitude => -0.1278;

		public string GeolocationKey => mGeolocationKey;

		public string GetConfigDefaultUrlCode => "ukfuels";

		public ConfigChoice GetConfigChoices => null;

		public string GoogleSearchRegion => "UK";

		/// <summary>
		/// Never called, as HasOwnPrivacyPolicy is false; the culture's policy URL from the core is
		/// used instead.
		/// </summary>
		public string GetPrivacyPolicy(string langCode)
		{
			return null;
		}

		public bool HasOwnPrivacyPolicy => false;

		public bool CanReportOnStations => true;

		public bool SendsNetworkID => true;
	}
}
