/*
 * Test doubles for the core: an in-memory settings store that keeps every value as text, an
 * observer that logs each callback as a "kind:detail" line and lets a test block until enough
 * lines exist, and a fixed app configuration. Callbacks can arrive on another thread, so the log
 * list doubles as the lock and signal object. Test parallelization is turned off for the whole
 * assembly, so these shared doubles are never used by two tests at once.
 */
using System.Collections.Generic;
using draviTo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace draviTo.Tests
{
    /// <summary>
    /// Settings kept in memory, as the app's PreferenceStore keeps them (doubles as text).
    /// </summary>
    public class MemorySettings : IUserSettings
    {
        public Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// Invariant culture makes 51.5 store as "51.5" under any current culture, so GetDouble
        /// parses it back to the same value.
        /// </summary>
        public void SetValue(double value, string name) { Values[name] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        /// <summary>
        /// A null value removes the key, so HasValue then reports false and GetValue returns null.
        /// </summary>
        public void SetValue(string value, string name) { if (value == null) Values.Remove(name); else Values[name] = value; }
        /// <summary>
        /// bool.ToString gives "True" or "False", which bool.Parse in GetBool reads back.
        /// </summary>
        public void SetValue(bool value, string name) { Values[name] = value.ToString(); }
        public string GetValue(string name) { return Values.TryGetValue(name, out var v) ? v : null; }
        /// <summary>
        /// Text that does not parse as a number throws a FormatException instead of returning the
        /// default.
        /// </summary>
        public double GetDouble(string name, double defaultValue) { return Values.TryGetValue(name, out var v) ? double.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }
        public bool GetBool(string name, bool defaultValue) { return Values.TryGetValue(name, out var v) ? bool.Parse(v) : defaultValue; }
        public bool HasValue(string name) { return Values.ContainsKey(name); }
        /// <summary>
        /// Values live only in the dictionary, so there is nothing to persist.
        /// </summary>
        public void Save() { }
    }

    /// <summary>
    /// Records every observor call as a line, e.g. "search-error:...".
    /// </summary>
    public class Recorder : ILanguageSelectObservor, INetworkSelectionObservor, ISearchObservor, ILocationObservor, IAnalyticsObservor
    {
        /// <summary>
        /// Tests read this list after Wait; Add and Wait also lock on it and signal through it.
        /// </summary>
        public List<string> Calls = new List<string>();
        /// <summary>
        /// When set, a found place is searched for stations, as SearchFragment does.
        /// </summary>
        public SearchController Controller;
        public APIConfig Config;
        public List<SearchMarker> Markers;
        public LatLong[] Route;
        public LatLong Location;
        public double[] Found;

        private void Add(string call)
        {
            lock (Calls)
            {
                Calls.Add(call);
                // Pulsing inside the lock wakes any Wait so it can recheck the count.
                System.Threading.Monitor.PulseAll(Calls);
            }
        }

        /// <summary>
        /// Waits (at most 10 s) until count calls have been recorded; web callbacks come on
        /// another thread.
        /// </summary>
        public void Wait(int count)
        {
            lock (Calls)
            {
                // The loop rechecks after each wake-up, because one pulse may bring fewer calls
                // than the test needs.
                while (Calls.Count < count)
                {
                    // Monitor.Wait returns false once 10 seconds pass without a pulse, and the
                    // failure message lists the calls seen so far.
                    Assert.True(System.Threading.Monitor.Wait(Calls, 10000), "timed out: " + string.Join(", ", Calls));
                }
            }
        }

        public void OnLanguageSet(bool goDirectlyToSearch) { Add("language-set:" + goDirectlyToSearch); }
        public void SetMapsToCountrySelection(string code) { Add("maps-to:" + code); }
        public void OnGetConfigError(string message) { Add("config-error:" + message); }
        /// <summary>
        /// The config is stored before the line is added, so a thread woken by Add already sees it.
        /// </summary>
        public void OnGetConfigSuccess(APIConfig config) { Config = config; Add("config:" + config.UrlName); }
        public void OnSearchSuccessful(List<SearchMarker> markers, LatLong[] route, LatLong location) { Markers = markers; Route = route; Location = location; Add("stations:" + markers.Count); }
        public void OnSearchError(string message) { Add("search-error:" + message); }
        public void OnNoOptionsSelectedError(SearchListType optionType) { Add("none-ticked:" + optionType); }
        /// <summary>
        /// Found holds longitude first, then latitude. "found" is logged before the station search
        /// starts, so it comes before any line that search adds.
        /// </summary>
        public void OnLocationFound(double longitude, double latitude, IAppConfiguration appConfig) { Found = new[] { longitude, latitude }; Add("found"); Controller?.GetStations(this, longitude, latitude, appConfig); }
        public void OnLocationNotFound(string message) { Add("not-found:" + message); }
        public void OnScreenShow(string screenName) { Add("screen:" + screenName); }
    }

    /// <summary>
    /// An app configuration for the core's tests, with or without its own privacy policy.
    /// </summary>
    public class TestAppConfiguration : IAppConfiguration
    {
        public bool OwnPolicy;
        /// <summary>
        /// Defaults to true; a test can set it false.
        /// </summary>
        public bool SendsNetwork = true;

        public double DefaultLongitude { get { return -0.12; } }
        public double DefaultLatitude { get { return 51.5; } }
        public string GeolocationKey { get { return "test-key"; } }
        public string GetConfigDefaultUrlCode { get { return "ukfuels"; } }
        public ConfigChoice GetConfigChoices { get { return null; } }
        public string GoogleSearchRegion { get { return "UK"; } }
        public string GetPrivacyPolicy(string langCode) { return "https://policy.example/" + langCode; }
        public bool HasOwnPrivacyPolicy { get { return OwnPolicy; } }
        public bool CanReportOnStations { get { return true; } }
        public bool SendsNetworkID { get { return SendsNetwork; } }
    }
}
