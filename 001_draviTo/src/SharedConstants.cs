/*
 * Holds the settings keys the controllers share and the root URLs for web requests; the fields are
 * static but not readonly, so any code can reassign them.
 */
namespace draviTo
{
	public class SharedConstants
	{
		/// <summary>
		/// CountryKey stores a country code such as "DE", and CountryExt a geocoding region string
		/// such as "Germany|Austria|Luxembourg" or "EU".
		/// </summary>
		public static string CountryKey = "draviTo_SelectedLanguage";
		public static string CountryExt = "draviTo_SelectedLanguage_Ext";
		public static string NetworkKey = "draviTo_SelectedNetwork";
		public static string CurrentLocationLongitude = "draviTo_CurrentLocation_Longitude";
		public static string CurrentLocationLatitude = "draviTo_CurrentLocation_Latitude";
		public static string TrafficEnabled = "draviTo_Traffic_Enabled";
		public static string SettingsKey = "draviTo_Settings";
		public static string SettingsSearchedKey = "draviTo_Searched_Settings";//Settings that the user has searched
        public static string LocationSearchKey = "draviTo_Location_Search";
        public static string URLRoot = "https://www.fuelsites.example";
        /// <summary>
        /// Root of the geocoding service that LocationAPI calls.
        /// </summary>
        public static string GeocodeURLRoot = "https://maps.google.com";
	}
}
