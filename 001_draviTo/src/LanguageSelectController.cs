/*
 * Builds the country list offered to the user and marks a preselected entry. When the user picks a
 * country, it stores the country code and its geocoding region string in user settings, then tells
 * the observer whether network choice can be skipped. Every code in Languages must also be a key
 * of NetworkConfigurationOptions.GetConfigKeysLookup, because OnLanguageSelected indexes that
 * lookup without checking. SetLanguage changes the culture behind LanguageResources, so the Txt
 * properties read after it return text in that culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace draviTo
{
    public class LanguageSelectController
    {
		private ILanguageSelectObservor mObservor;
		private IUserSettings mUserSettings;

        public List<LanguageSelection> Languages
        {
            get;
            private set;
        }

        public string TxtSubheading
        {
            get { return LanguageResources.LanguageSubheading; }
        }

        public void SetLanguage(string code)
        {
            // Affects every later LanguageResources lookup; a name CultureInfo does not recognise
            // throws CultureNotFoundException.
            LanguageResources.Culture = new CultureInfo(code);
        }

        public string TxtHeading
        {
            get { return LanguageResources.CountrySelector; }
        }

        public LanguageSelectController(ILanguageSelectObservor observor, string preSelectCountryCode, IUserSettings userSettings)
        {
            mObservor = observor;
            mUserSettings = userSettings;
            Languages = new List<LanguageSelection>();

            // Display names are read from LanguageResources once, here, so a later SetLanguage
            // leaves them in the culture current at construction; only UK uses a fixed name.
            Languages.Add(new LanguageSelection("UK", "UK"));
            Languages.Add(new LanguageSelection("IE", LanguageResources.Ireland));
            Languages.Add(new LanguageSelection("IT", LanguageResources.Italy));
            Languages.Add(new LanguageSelection("DE", LanguageResources.Germany));
            Languages.Add(new LanguageSelection("FR", LanguageResources.France));
            Languages.Add(new LanguageSelection("PT", LanguageResources.Portugal));
            Languages.Add(new LanguageSelection("NL", LanguageResources.Netherlands));
            Languages.Add(new LanguageSelection("BE", LanguageResources.Belgium));
            Languages.Add(new LanguageSelection("ES", LanguageResources.Spain));
            Languages.Add(new LanguageSelection("SG", LanguageResources.Singapore));
			Languages.Add(new LanguageSelection("MY", LanguageResources.Malaysia));
            // Both sides are uppercased, so "de" selects DE; a code matching no entry leaves every
            // entry unselected, and with no code all flags stay false.
            if (!string.IsNullOrEmpty(preSelectCountryCode))
            {
                foreach (var language in Languages)
                {
                    language.Selected = language.CountryCode.ToUpper() == preSelectCountryCode.ToUpper();
                }
            }
        }

        /// <summary>
        /// Stores CountryKey and CountryExt, saves, then notifies; for DE this writes "DE" and
        /// "Germany|Austria|Luxembourg", and since DE has an EU entry the observer gets false.
        /// </summary>
        public void OnLanguageSelected(LanguageSelection languageSelection)
        {
            var networkConfigurationOptions = new NetworkConfigurationOptions();
            mUserSettings.SetValue(languageSelection.CountryCode, SharedConstants.CountryKey);
            // The GoogleMapsExt entry is the region string for geocoding, such as
            // "Germany|Austria|Luxembourg" for DE.
            mUserSettings.SetValue(networkConfigurationOptions.GetConfigKeysLookup()[languageSelection.CountryCode][NetworkConfigurationOptions.GoogleMapsExt], SharedConstants.CountryExt);//Default to UK calls
            mUserSettings.Save();

            // True when the country has no EU network (SG and MY), letting the observer skip
            // network choice.
            var noEUNetwork = !networkConfigurationOptions.GetConfigKeysLookup()[languageSelection.CountryCode].ContainsKey(NetworkConfigurationOptions.EuKey);
            //Skip network selection as it's now been defaulted
            mObservor.OnLanguageSet(noEUNetwork);
        }

        /// <summary>
        /// Returns an empty string, not null, when there are no settings or no stored country.
        /// </summary>
        public string GetSelectedLanguageCode()
        {
            if (mUserSettings != null && mUserSettings.HasValue(SharedConstants.CountryKey))
            {
                return mUserSettings.GetValue(SharedConstants.CountryKey);
            }

            return string.Empty;
        }

        /// <summary>
        /// Depends only on whether the settings store reports a value under SettingsKey, not on the
        /// chosen country or network.
        /// </summary>
        public bool ShouldSkipIntro()
        {
            return (mUserSettings.HasValue(SharedConstants.SettingsKey));
        }

		public void GetDefaultConfigIfAvailable(string url) {
            if (string.IsNullOrEmpty(url)) {
                return;
            }
		}
    }

    /// <summary>
    /// One row of the country list: CountryCode is the key used in settings and in the network
    /// lookup, Name is display text, and Selected is the only mutable part.
    /// </summary>
    public class LanguageSelection
    {
        public string CountryCode
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public bool Selected
        {
            get;
            set;
        }

        public LanguageSelection(string countryCode, string name)
        {
            CountryCode = countryCode;
            Name = name;
        }
    }
}
