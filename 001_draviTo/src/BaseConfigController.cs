/*
 * Fetches a configuration by code through ConfigAPI without an auth key, validates it, stores the
 * raw response as JSON in user settings, and reports to the injected observer. Subclasses call
 * GetConfig; every outcome ends in either OnGetConfigError or OnGetConfigSuccess, both given a
 * generic message on failure.
 */
namespace draviTo {
	public class BaseConfigController {
		protected INetworkSelectionObservor mObservor;
        protected IUserSettings mUserSettings;

        public BaseConfigController(INetworkSelectionObservor observor, IUserSettings settings) {
            this.mObservor = observor;
            this.mUserSettings = settings;
		}

		protected void GetConfig(string apiCode) {
            var configAPI = new ConfigAPI(null);   // NO AUTH
			configAPI.GetConfig(apiCode, (config, rawData) => {
                    
                // The raw response is stored only once it passes the checks below, so a config
                // that fails them leaves the saved settings as they were.
                                        
				if (config == null) {
                    this.mObservor.OnGetConfigError(LanguageResources.GenericError);
					return;
				}

				// A config with no UrlName counts as failed, just like a null one.
				if (string.IsNullOrEmpty(config.UrlName)) {
                    this.mObservor.OnGetConfigError(LanguageResources.GenericError);
					return;
				}

                // Saving runs before the observer is notified, so its success handler already
                // finds the new value stored.
                this.SaveRawConfig(rawData);
                mObservor.OnGetConfigSuccess(config);
			}, () => {
                this.mObservor.OnGetConfigError(LanguageResources.GenericError);
            });	
		}

        /// <summary>
        /// Overwrites whatever is stored under SettingsKey, then calls Save to persist the change.
        /// </summary>
        protected void SaveRawConfig(RAWConfigAPI raw) {
            string serializedObject = Newtonsoft.Json.JsonConvert.SerializeObject(raw);                                                  
            mUserSettings.SetValue(serializedObject, SharedConstants.SettingsKey);
            mUserSettings.Save();
        }

	}
}
