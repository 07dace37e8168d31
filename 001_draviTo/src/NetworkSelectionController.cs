/*
 * Records the fuel network a search will use and passes its code to GetConfig. The network comes
 * either from the stored country's National or EU entry in NetworkConfigurationOptions, or
 * straight from a code and region given by the caller. The two SelectNetwork overloads first clear
 * the stored config and search selections, while RefreshDefaultConfig and RefreshNetwork keep
 * them. NetworkConfigurationOptions maps each country code to its network codes and its geocoding
 * region string.
 */
using System.Collections.Generic;

namespace draviTo
{
    public class NetworkSelectionController : BaseConfigController
    {
		public string TxtNationalNetworks
        {
			get { return LanguageResources.NationalNetwork; }
        }

        public string TxtInternationalNetworks
        {
			get { return LanguageResources.InternationalNetwork; }
        }

        public NetworkSelectionController(IUserSettings settings, INetworkSelectionObservor observor)
            :base(observor, settings)
        {
        }

        public void OnReady()
        {
            // Tells the observer which country to show on the map only when a non-empty country
            // code is stored; otherwise it does nothing.
            if (mUserSettings.HasValue(SharedConstants.CountryKey))
            {
                var countryCode = mUserSettings.GetValue(SharedConstants.CountryKey);
                if (!string.IsNullOrEmpty(countryCode))
                {
                    mObservor.SetMapsToCountrySelection(countryCode);
                }
            }
        }

        public void SelectNetwork(bool national)
        {
            ClearData();
            var configs = new NetworkConfigurationOptions();
            var countryCode = mUserSettings.GetValue(SharedConstants.CountryKey);
			// For example, country DE gives "tks" for national and "solrazo" for EU; SG and MY
			// have no EU entry, so choosing EU for them throws KeyNotFoundException.
			var networkSelected = configs.GetConfigKeysLookup()[countryCode][national ? NetworkConfigurationOptions.NationalKey : NetworkConfigurationOptions.EuKey];
            mUserSettings.SetValue(networkSelected, SharedConstants.NetworkKey);
            // An EU choice overwrites the country's region string in CountryExt with "EU"; a
            // national choice keeps the region stored when the country was selected.
            if (!national)
            {
                mUserSettings.SetValue("EU", SharedConstants.CountryExt);
            }
            mUserSettings.Save();
            GetConfig(networkSelected);
        }

        /// <summary>
        /// Sets both the loaded config and the user's saved filter selections to null;
        /// SearchController treats a null SettingsKey value as no stored config.
        /// </summary>
        private void ClearData()
        {
            mUserSettings.SetValue(null, SharedConstants.SettingsSearchedKey);
            mUserSettings.SetValue(null, SharedConstants.SettingsKey);
            mUserSettings.Save();
        }

        /// <summary>
        /// Takes the network code and region as given, with no lookup.
        /// </summary>
        public void SelectNetwork(string code, string country)
        {
            ClearData();
            mUserSettings.SetValue(code, SharedConstants.NetworkKey);
            mUserSettings.SetValue(country, SharedConstants.CountryExt);
            mUserSettings.Save();
            GetConfig(code);
        }

        /// <summary>
        /// Writes region to both CountryExt and CountryKey, so a later SelectNetwork(bool) indexes
        /// the network lookup with this value as the country code.
        /// </summary>
        public void RefreshDefaultConfig(string apiCode, string region)
        {
            mUserSettings.SetValue(apiCode, SharedConstants.NetworkKey);
            mUserSettings.SetValue(region, SharedConstants.CountryExt);
            mUserSettings.SetValue(region, SharedConstants.CountryKey);
            mUserSettings.Save();
            GetConfig(apiCode);
        }

        public void RefreshNetwork()
        {
            string apiCode = mUserSettings.GetValue(SharedConstants.NetworkKey);
            GetConfig(apiCode);
        }
    }

    /// <summary>
    /// GetConfigKeysLookup returns a new dictionary on each call, so changing one result affects no
    /// other caller; GoogleMapsExt serves both as the UK country key and as the key of each region
    /// string.
    /// </summary>
    public class NetworkConfigurationOptions {
        public const string NationalKey = "National";
        public const string EuKey = "EU";
		public const string GoogleMapsExt = "UK";

        public Dictionary<string, Dictionary<string, string>> GetConfigKeysLookup()
        {
            var converter = new Dictionary<string, Dictionary<string, string>>();
			converter.Add(GoogleMapsExt, new Dictionary<string, string>() { { NationalKey, "ukfuels" }, { EuKey, "solrazo" }, { GoogleMapsExt, GoogleMapsExt } });
            converter.Add("IE", new Dictionary<string, string>() { { NationalKey, "dci" }, { EuKey, "solrazo" }, { GoogleMapsExt, "Ireland|UK" } });
            converter.Add("IT", new Dictionary<string, string>() { { NationalKey, "q8" }, { EuKey, "solrazo" }, { GoogleMapsExt, "Italy" } });
            converter.Add("DE", new Dictionary<string, string>() { { NationalKey, "tks" }, { EuKey, "solrazo" }, { GoogleMapsExt, "Germany|Austria|Luxembourg" } });
            converter.Add("FR", new Dictionary<string, string>() { { NationalKey, "elsfr" }, { EuKey, "edcdkv" }, { GoogleMapsExt, "France" } });
            converter.Add("PT", new Dictionary<string, string>() { { NationalKey, "edcpor" }, { EuKey, "edcdkv" }, { GoogleMapsExt, "Portugal" } });
            converter.Add("NL", new Dictionary<string, string>() { { NationalKey, "fleetcard" }, { EuKey, "solrazo" }, { GoogleMapsExt, "Netherlands|Belgium" } });
            converter.Add("BE", new Dictionary<string, string>() { { NationalKey, "fleetpassp" }, { EuKey, "solrazo" }, { GoogleMapsExt, "Belgium|Netherlands" } });
            converter.Add("ES", new Dictionary<string, string>() { { NationalKey, "tsfi" }, { EuKey, "edcdkv" }, { GoogleMapsExt, "Spain" } });
            // SG and MY lack an EU entry, which LanguageSelectController detects to let network
            // choice be skipped.
            converter.Add("SG", new Dictionary<string, string>() { { NationalKey, "shlsgp" }, { GoogleMapsExt, "Singapore" } });
			converter.Add("MY", new Dictionary<string, string>() { { NationalKey, "shlmal" }, { GoogleMapsExt, "Malaysia" } });

            return converter;
        }
    }
}
