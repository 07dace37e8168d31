/*
 * Holds the user's station search filters and runs station searches near a point or along a route
 * between two points. The constructor loads the config stored under SettingsKey and copies onto
 * it, by name, the selections saved under SettingsSearchedKey; each later selection change writes
 * the whole config back. Route searches use this class as its own ILocationObservor: the first
 * point found is held in mToLongitude and mToLatitude while mToAddress is geocoded, and the second
 * point triggers the route query and clears that state. A second search started before the first
 * finishes shares and overwrites those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace draviTo
{
    public partial class SearchController : ILocationObservor
    {
        private APIConfig mConfig;
        private ISearchObservor mObservor;
        private IUserSettings mSettings;
        /// <summary>
        /// Sent as the key parameter of every geocoding request this class makes.
        /// </summary>
        private string mGeoCode;
       
        /// <summary>
        /// Escaped destination query waiting for the first route point; cleared once it is sent or
        /// when a location is not found.
        /// </summary>
        private string mToAddress;
        /// <summary>
        /// First route point, held between geocoding callbacks; if either value is 0 no point
        /// counts as held, so a point lying exactly on the equator or prime meridian is treated as
        /// not held.
        /// </summary>
        private double mToLongitude;
        private double mToLatitude;
        private ILocationObservor mToFromObservor;//Wait for this to be called back to then progress to the next stage

        /// <summary>
        /// These return mConfig's own lists, so Selected flags changed through the setters below
        /// show up here.
        /// </summary>
        public List<Catalogue> Facilities
        {
            get { return mConfig.Facilities; }
        }

        public List<Catalogue> Networks
        {
            get { return mConfig.CardNetworks; }
        }

        public List<Catalogue> NetworkOptions
        {
            get { return mConfig.Networks; }
        }

        public string TxtTo
        {
			get { return LanguageResources.To; }
        }

        public string TxtFrom
        {
			get { return LanguageResources.From; }
        }

        public string TxtLocation
        {
			get { return LanguageResources.Location; }
        }

        public string TxtAlongRoute
        {
			get { return LanguageResources.AlongRoute; }
        }

        public string TxtNearLocation
        {
			get { return LanguageResources.NearLocation; }
        }

        public string TxtSiteFacilities
        {
			get { return LanguageResources.SiteFacilities; }
        }

        public string TxtNetworkOptions
        {
			get { return LanguageResources.NetworkOptions; }
        }

        public string TxtNetwork
        {
			get { return LanguageResources.Network; }
        }

        public string TxtSearch
        {
			get { return LanguageResources.Search; }
        }

        public string TxtCurrentLocation
        {
			get { return LanguageResources.CurrentLocation; }
        }

        public string TxtStationFinder
        {
			get { return LanguageResources.StationFinder; }
        }

        public string TxtClose
        {
			get { return LanguageResources.Close; }
        }

        public string TxtSearchByNetwork
        {
			get { return LanguageResources.SearchByNetwork; }
        }

        /// <summary>
        /// A null value means nothing is stored and yields a default APIConfig; otherwise the raw
        /// JSON is deserialised as RAWConfigAPI and wrapped, and malformed JSON makes
        /// DeserializeObject throw out of the constructor.
        /// </summary>
        private APIConfig GetStoredConfig()
        {
            var searchedConfig = mSettings.GetValue(SharedConstants.SettingsKey); //Stored config or clean config
            if(searchedConfig != null )
            {
                return new APIConfig(Newtonsoft.Json.JsonConvert.DeserializeObject<RAWConfigAPI>(searchedConfig));
            }
            return new APIConfig();
        }

        /// <summary>
        /// Serialises the whole APIConfig, so SetSelectionFromStoredConfig can read back its
        /// Facilities, CardNetworks and Networks properties by name; renaming those properties
        /// would stop saved selections from being restored.
        /// </summary>
        public void SaveUsersSearchConfig()
        {
            var serialisedFacilities = Newtonsoft.Json.JsonConvert.SerializeObject(mConfig);
            mSettings.SetValue(serialisedFacilities, SharedConstants.SettingsSearchedKey);
            mSettings.Save();
        }

        private void SetSelectionFromStoredConfig()
        {
            if (mSettings.HasValue(SharedConstants.SettingsSearchedKey))
            {
                var storedConfigJson = mSettings.GetValue(SharedConstants.SettingsSearchedKey);
                if (storedConfigJson != null)
                {
                    // Each value is kept as deserialised and handed to GetCataloguesFromKey; a
                    // stored object missing any of the three keys throws KeyNotFoundException.
                    var storedConfigObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Object>>(storedConfigJson);
                    List<Catalogue> storedFacilities = GetCataloguesFromKey(storedConfigObject["Facilities"]);
                    List<Catalogue> storedCardNetworks = GetCataloguesFromKey(storedConfigObject["CardNetworks"]);
                    List<Catalogue> storedNetworks = GetCataloguesFromKey(storedConfigObject["Networks"]);
                    SyncCatalogues(storedCardNetworks, mConfig.CardNetworks);
                    SyncCatalogues(storedFacilities, mConfig.Facilities);
                    SyncCatalogues(storedNetworks, mConfig.Networks);
                }
            }
        }

        /// <summary>
        /// Copies Selected from stored entries to latest entries matched by Name, not Id, so
        /// selections survive an Id change. For example, stored Shop=true against latest Shop and
        /// Wash sets Shop to true and leaves Wash as loaded; stored names absent from the latest
        /// list are ignored.
        /// </summary>
        private void SyncCatalogues(List<Catalogue> storedObjects, List<Catalogue> latestObjects)
        {
            if (storedObjects != null && latestObjects != null)
            {
                foreach (var storedObject in storedObjects)
                {
                    var latestObject = latestObjects.Where(x => x.Name == storedObject.Name).FirstOrDefault();
                    if (latestObject != null)
                    {
                        latestObject.Selected = storedObject.Selected;
                    }
                }
            }
        }

        /// <summary>
        /// Settings must be assigned before the config is loaded, and selections are overlaid only
        /// after mConfig exists.
        /// </summary>
        public SearchController(IUserSettings userSettings, string geoCode)
        {
            mSettings = userSettings;
            mConfig = GetStoredConfig();
            SetSelectionFromStoredConfig();
            mGeoCode = geoCode;
        }

        /// <summary>
        /// Uses the current filters in mConfig and a new StationsAPI for each call.
        /// </summary>
        public void GetStations(ISearchObservor observor, double longitude, double latitude, IAppConfiguration appConfig)
        {
            var api = new StationsAPI();
            api.GetStations(observor, mSettings, mConfig, longitude, latitude, appConfig);
        }

        public void SetFacilitySelected(Catalogue facility, bool selected)
        {
            SetSelected(SearchListType.Facility, facility, selected);
        }

        public void SetNetworkSelected(Catalogue network, bool selected)
        {
            SetSelected(SearchListType.Network, network, selected);
        }

        public void SetNetworkOption(Catalogue networkOption, bool selected)
        {
            SetSelected(SearchListType.NetworkOptions, networkOption, selected);
        }

        /// <summary>
        /// Looks up the card type by Id and returns its icon path, or an empty string when none
        /// matches.
        /// </summary>
        public string NetworkUrlForOption(int id)
        {
            var network = this.mConfig.CardTypes.Where(x => x.Id == id).FirstOrDefault();
            if (network == null)
            {
                return string.Empty;
            }
            return network.IconPath;
        }

        /// <summary>
        /// Produces, for example, "Map Name: M Card Types: A,B" when card networks A and B are
        /// selected; with none selected the list part is empty.
        /// </summary>
        public string GetNetworkForReview()
        {
            string s = "";
            s += "Map Name: " + this.mConfig.MapName + " ";
            s += "Card Types: " + string.Join(",", this.mConfig.CardNetworks.Where(n => n.Selected).Select(c=>c.Name).ToArray());
            return s;
        }

        /// <summary>
        /// Finds the entry by Id in the list chosen by type; an Id not in that list makes
        /// FirstOrDefault return null, so the assignment throws before anything is saved.
        /// </summary>
        private void SetSelected(SearchListType type, Catalogue obj, bool selected)
        {
            if (type == SearchListType.Facility)
            {
                mConfig.Facilities.Where(f => f.Id == obj.Id).FirstOrDefault().Selected = selected;
            }

            if (type == SearchListType.Network)
            {
                mConfig.CardNetworks.Where(f => f.Id == obj.Id).FirstOrDefault().Selected = selected;
            }

            if (type == SearchListType.NetworkOptions)
            {
                mConfig.Networks.Where(f => f.Id == obj.Id).FirstOrDefault().Selected = selected;
            }

            //All settings the user selected are now stored.
            SaveUsersSearchConfig();
        }

        /// <summary>
        /// SearchByCurrentLocation later reads these values back and treats 0 as no location.
        /// </summary>
        public void UserLocationUpdateReceived(double longitude, double latitude)
        {
            mSettings.SetValue(latitude, SharedConstants.CurrentLocationLatitude);
            mSettings.SetValue(longitude, SharedConstants.CurrentLocationLongitude);
            mSettings.Save();
        }

        /// <summary>
        /// Only the from address is geocoded here; the escaped to address waits in mToAddress until
        /// PerformAlongRouteStage sends it after the from point is found.
        /// </summary>
        public void SearchByFromAndToAddresses(string to, string from, ILocationObservor observor, ISearchObservor searchObservor, IAppConfiguration appConfig)
        {
            if (to.Trim().Length == 0 || from .Trim().Length == 0)
            {
                observor.OnLocationNotFound(LanguageResources.SpecifyAddress);
                return;
            }
            // Clears the stored single-location search text, since this is a route search.
            SetStoredLocation(true);
            mToFromObservor = observor;
            mObservor = searchObservor;
            var countryOptions = new NetworkConfigurationOptions();
            var defaultSelection = countryOptions.GetConfigKeysLookup();

            // CountryExt holds a region string such as "Germany|Austria|Luxembourg", or "EU" after
            // an EU network choice, which passes through the translation unchanged.
            var langCode = mSettings.GetValue(SharedConstants.CountryExt);
            var languageCode = TranslateCountryCodeIntoCurrentDeviceLanguage(langCode);
            
            to = to.Trim();
            // The region is appended to the address text and also sent as a region query
            // parameter; the typed address is URL-encoded, so "&" or "#" in it stays in the text.
            to = Uri.EscapeDataString(to) + "," + languageCode + "&region=" + languageCode;
            mToAddress = to;
            var api = new LocationAPI();
            from = from.Trim();
            // For example, "Via Roma " with CountryExt "Italy", where LanguageResources.Italy is
            // "Italy", becomes "Via%20Roma,Italy&region=Italy".
            from = Uri.EscapeDataString(from) + "," + languageCode + "&region=" + languageCode;
            api.GetLongitudeAndLatitudeFromAddress(this, from, mGeoCode, appConfig);
        }

        /// <summary>
        /// Multi-country regions are translated part by part and rejoined with "|"; any other
        /// value, including "UK", "Ireland|UK", "EU" and null, is returned as given.
        /// </summary>
        private string TranslateCountryCodeIntoCurrentDeviceLanguage(string code)
        {
            //Convert the code into the current device language for google geo location request.
            switch (code)
            {
                case "Italy":
                    return LanguageResources.Italy;
                case "Germany|Austria|Luxembourg":
                    return LanguageResources.Germany + "|" + LanguageResources.Austria + "|" + LanguageResources.Luxembourg;
                case "France":
                    return LanguageResources.France;
                case "Portugal":
                    return LanguageResources.Portugal;
                case "Netherlands|Belgium":
                    return LanguageResources.Netherlands + "|" + LanguageResources.Belgium;
                case "Belgium|Netherlands":
                    return LanguageResources.Belgium + "|" + LanguageResources.Netherlands;
                case "Spain":
                    return LanguageResources.Spain;
                case "Singapore":
                    return LanguageResources.Singapore;
				case "Malaysia":
					return LanguageResources.Malaysia;
                default:
                    return code;
            }
        }

        /// <summary>
        /// Appends the stored country code after ", " with no region parameter, then hands the
        /// destination to SearchByCurrentLocation so the current position becomes the first route
        /// point. For example, "Lyon" with CountryKey "FR" becomes "Lyon, FR".
        /// </summary>
        public void SearchByCurrentAndToAddresses(string to, ILocationObservor observor, ISearchObservor searchObservor, IAppConfiguration appConfig)
        {
            if (to.Trim().Length == 0 )
            {
                observor.OnLocationNotFound(LanguageResources.SpecifyAddress);
                return;
            }
            SetStoredLocation(true);
            mToFromObservor = observor;
            mObservor = searchObservor;
            to = to.Trim();
            to = Uri.EscapeDataString(to) + ", " + mSettings.GetValue(SharedConstants.CountryKey);//Maximise relevant result to the selected country
            mToAddress = to;
            SearchByCurrentLocation(mObservor, appConfig, to);
        }

        /// <summary>
        /// Clearing writes an empty string rather than removing the key; otherwise the untrimmed
        /// address is stored as typed.
        /// </summary>
        private void SetStoredLocation(bool remove, string location = null)
        {
            mSettings.SetValue(remove ? string.Empty : location, SharedConstants.LocationSearchKey);
            mSettings.Save();
        }

        /// <summary>
        /// Geocodes with the caller's observer rather than this class, so a found point goes
        /// straight to the caller and no route stage follows.
        /// </summary>
        public void SearchByAddress(string address, ILocationObservor observor, IAppConfiguration appConfig)
        {
            if (address.Trim().Length == 0)
            {
                observor.OnLocationNotFound(LanguageResources.SpecifyLocation);
                return;
            }
            SetStoredLocation(false, address);
            var api = new LocationAPI();
            address = address.Trim();
            var countryCode = mSettings.GetValue(SharedConstants.CountryExt);
            string language = TranslateCountryCodeIntoCurrentDeviceLanguage(countryCode);
            address = Uri.EscapeDataString(address) + "," + language + "&region=" + language;
            api.GetLongitudeAndLatitudeFromAddress(observor, address, mGeoCode, appConfig);
        }

        public void SearchByCurrentLocation(ISearchObservor observor, IAppConfiguration appConfig, string toAddress = null)
        {
            SetStoredLocation(true);
            var latitude = mSettings.GetDouble(SharedConstants.CurrentLocationLatitude, 0);
            var longitude = mSettings.GetDouble(SharedConstants.CurrentLocationLongitude, 0);
            // Either coordinate being 0 counts as no known location. With toAddress null this is a
            // plain nearby search; otherwise the current point becomes the first route stage and
            // the destination comes from mToAddress.
            if (latitude != 0 && longitude != 0)
            {
                if (toAddress == null)
                {
                    GetStations(observor, longitude, latitude, appConfig);
                }
                else
                {
                    PerformAlongRouteStage(longitude, latitude, appConfig);
                }
            }
            else
            {
                observor.OnSearchError(LanguageResources.CurrentLocationError);
            }
        }

        /// <summary>
        /// Each geocode started with this class as observer lands here and advances the route by
        /// one stage.
        /// </summary>
        public void OnLocationFound(double longitude, double latitude, IAppConfiguration appConfig)
        {
            PerformAlongRouteStage(longitude, latitude, appConfig);
        }

        private void PerformAlongRouteStage(double longitude, double latitude, IAppConfiguration appConfig)
        {
            // Second stage: the point just found is passed first and the held point second; for a
            // from-to search that is the destination first and the origin second.
            if (mToLatitude != 0 && mToLongitude != 0)
            {
                var api = new StationsAPI();
                api.GetStationsAlongRoute(mObservor, mSettings, mConfig, longitude, latitude, mToLongitude, mToLatitude, appConfig);
                //reset these as the changing one between current and search location end and start. 
                mToLatitude = 0;
                mToLongitude = 0;
            }
            else
            {
                // First stage: hold this point even when it is the origin, then geocode the
                // destination with this class as observer again.
                mToLatitude = latitude;
                mToLongitude = longitude;
                var api = new LocationAPI();
                api.GetLongitudeAndLatitudeFromAddress(this, mToAddress, mGeoCode, appConfig);
                mToAddress = string.Empty;//Done with this now as it's not needed for forward process
            }
        }

        /// <summary>
        /// Clears all route state so the next search starts at the first stage, then passes the
        /// message to the observer that the route search stored in mToFromObservor.
        /// </summary>
        public void OnLocationNotFound(string message)
        {
            mToAddress = string.Empty;
            mToLatitude = 0;
            mToLongitude = 0;
            mToFromObservor.OnLocationNotFound(message);//Not found so ignore the TO and break image holding
        }
    }
}
