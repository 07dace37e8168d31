/*
 * Runs the core controllers against a StubServer over real HTTP. xUnit builds a new instance for
 * each test, so each test gets its own server, settings store, Recorder and app configuration.
 * LoadNetwork chooses a country and network the way the screens do, then clears the recorded calls
 * and returns a SearchController. Tests wait on the Recorder for the async callbacks before
 * asserting on markers, route, location and stored settings.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using draviTo;
using draviTo.Stubs.Servers;
using Xunit;

namespace draviTo.Tests
{
    /// <summary>
    /// The core's web jobs over HTTP to the local stand-in servers.
    /// </summary>
    public class ServerTests : System.IDisposable
    {
        private StubServer mServer = StubServer.Start(0);
        private MemorySettings mSettings = new MemorySettings();
        private Recorder mObservor = new Recorder();
        private TestAppConfiguration mApp = new TestAppConfiguration();

        public ServerTests()
        {
            // Set for each test because the roots are static and a test may point URLRoot
            // elsewhere.
            SharedConstants.URLRoot = mServer.Root;
            SharedConstants.GeocodeURLRoot = mServer.Root;
        }

        public void Dispose()
        {
            mServer.Dispose();
        }

        private SearchController LoadNetwork(string country, bool national)
        {
            var countries = new LanguageSelectController(mObservor, null, mSettings);
            // Picking the entry stores its country, which SelectNetwork then uses to choose the
            // national or international network.
            countries.OnLanguageSelected(countries.Languages.First(l => l.CountryCode == country));
            new NetworkSelectionController(mSettings, mObservor).SelectNetwork(national);
            // Waits for the two loads to report, then clears them so Calls holds only what the
            // search reports.
            mObservor.Wait(2);
            mObservor.Calls.Clear();
            return new SearchController(mSettings, "key");
        }

        private int[] Found()
        {
            // The failure message lists the recorded calls, so a failed search shows what was
            // reported instead.
            Assert.True(mObservor.Markers != null, string.Join(", ", mObservor.Calls));
            return mObservor.Markers.Select(m => m.Id).ToArray();
        }

        [Fact]
        public void NationalAndInternationalChoicesLoadAndStoreTheirConfig()
        {
            var controller = new NetworkSelectionController(mSettings, mObservor);
            // Both country keys are set by hand, in place of the country list step.
            mSettings.SetValue("UK", SharedConstants.CountryKey);
            mSettings.SetValue("UK", SharedConstants.CountryExt);
            // True picks the national network, which gives ukfuels for UK.
            controller.SelectNetwork(true);
            mObservor.Wait(1);
            Assert.Equal("ukfuels", mSettings.GetValue(SharedConstants.NetworkKey));
            Assert.Equal("UK", mSettings.GetValue(SharedConstants.CountryExt));
            Assert.Contains("\"UrlName\":\"ukfuels\"", mSettings.GetValue(SharedConstants.SettingsKey));

            // The international choice loads solrazo and sets CountryExt to EU.
            controller.SelectNetwork(false);
            mObservor.Wait(2);
            Assert.Equal(new[] { "config:ukfuels", "config:solrazo" }, mObservor.Calls);
            Assert.Equal("EU", mSettings.GetValue(SharedConstants.CountryExt));
            Assert.Equal(5, mObservor.Config.CardNetworks.Count);

            // RefreshDefaultConfig loads the named network for the given country and
            // RefreshNetwork reloads the stored one, so both report dci and CountryKey ends as IE.
            controller.RefreshDefaultConfig("dci", "IE");
            controller.RefreshNetwork();
            mObservor.Wait(4);
            // Skip(2) drops the ukfuels and solrazo calls.
            Assert.Equal(new[] { "config:dci", "config:dci" }, mObservor.Calls.Skip(2));
            Assert.Equal("IE", mSettings.GetValue(SharedConstants.CountryKey));
        }

        [Fact]
        public void NamelessConfigUnknownCodeAndServerDownGiveTheConfigErrorAndKeepTheSavedConfig()
        {
            var controller = new NetworkSelectionController(mSettings, mObservor);
            controller.SelectNetwork("ukfuels", "UK");
            mObservor.Wait(1);
            using (var listener = new HttpListener())
            {
                // Binds port 0 to learn a free port number, then frees it for the HttpListener.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                SharedConstants.URLRoot = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add(SharedConstants.URLRoot + "/");
                listener.Start();
                // Answers one request with a configuration that has a map name but no UrlName.
                listener.GetContextAsync().ContinueWith(t =>
                {
                    var body = Encoding.UTF8.GetBytes("{\"MapName\":\"UK Fuels\"}");
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });
                controller.RefreshNetwork();
                mObservor.Wait(2);
            }
            SharedConstants.URLRoot = mServer.Root;
            // The nameless answer is rejected and the stored ukfuels configuration is kept.
            Assert.Contains("\"UrlName\":\"ukfuels\"", mSettings.GetValue(SharedConstants.SettingsKey));

            controller.SelectNetwork("nosuchnetwork", "UK");
            mObservor.Wait(3);
            mServer.Dispose();
            controller.RefreshNetwork();
            mObservor.Wait(4);
            // Skip(1) passes the first ukfuels load. The three errors come from the nameless
            // answer, the unknown code and the stopped server.
            Assert.Equal(Enumerable.Repeat("config-error:Something went wrong. Please try again.", 3), mObservor.Calls.Skip(1));
        }

        [Fact]
        public void WebServiceReportsEachFailureByItsCode()
        {
            var codes = new System.Collections.Concurrent.ConcurrentDictionary<string, ServiceResponseCode>();
            var service = new WebService();
            // The four requests run at once and their callbacks write concurrently. Each callback
            // stores Success when the response is not an error.
            service.Get<RAWConfigAPI>(mServer.Root + "/api/config/nosuchnetwork", "", r => codes["missing"] = r.IsError ? r.Code : ServiceResponseCode.Success);
            // A station search body the server refuses is reported as Unknown, not NotFound.
            service.Post<RAWStationsResponse>(mServer.Root + "/api/stations/near", "no search", "key", r => codes["refused"] = r.IsError ? r.Code : ServiceResponseCode.Success);
            // Loopback port 9, where this test starts no server, must give ConnectionError.
            service.Get<RAWConfigAPI>("http://127.0.0.1:9/api/config/ukfuels", "", r => codes["down"] = r.IsError ? r.Code : ServiceResponseCode.Success);
            // Success counts only if the model parsed with UrlName dci.
            service.Get<RAWConfigAPI>(mServer.Root + "/api/config/dci", "", r => codes["found"] = r.Model.UrlName == "dci" ? r.Code : ServiceResponseCode.Unknown);
            // Waits up to 10 seconds for all four callbacks.
            Assert.True(SpinWait.SpinUntil(() => codes.Count == 4, 10000));
            Assert.Equal(ServiceResponseCode.NotFound, codes["missing"]);
            Assert.Equal(ServiceResponseCode.Unknown, codes["refused"]);
            Assert.Equal(ServiceResponseCode.ConnectionError, codes["down"]);
            Assert.Equal(ServiceResponseCode.Success, codes["found"]);
        }

        [Fact]
        public void SearchNearAnAddressAndNearTheStoredLocation()
        {
            var controller = LoadNetwork("UK", true);
            mObservor.Controller = controller;
            controller.SearchByAddress("London", mObservor, mApp);
            mObservor.Wait(2);
            // Six stations in server order, no route for an address search, the searched point as
            // the location, and the search text stored.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Found());
            Assert.Empty(mObservor.Route);
            Assert.Equal(51.5074, mObservor.Location.Latitude, 3);
            Assert.Equal("London", mSettings.GetValue(SharedConstants.LocationSearchKey));

            // Arguments go longitude then latitude, as the asserted latitude of 53.4808 shows.
            controller.UserLocationUpdateReceived(-2.2426, 53.4808);
            controller.SearchByCurrentLocation(mObservor, mApp);
            mObservor.Wait(3);
            // Sorted, because the order of these stations isn't asserted.
            Assert.Equal(new[] { 16, 17, 18 }, Found().OrderBy(i => i));
            Assert.Equal(53.4808, mObservor.Location.Latitude, 3);
        }

        [Fact]
        public void RouteFromAndToAddressesRunsFromTheDestinationToTheStart()
        {
            var controller = LoadNetwork("UK", true);
            controller.SearchByFromAndToAddresses("Birmingham", "London", mObservor, mObservor, mApp);
            mObservor.Wait(1);
            Assert.Equal(new[] { 1, 2, 6, 7, 8, 9, 10, 12, 13, 14, 15 }, Found().OrderBy(i => i));
            // The first and last markers fall at the two ends of the route: north of latitude 52.3
            // and south of 51.6, like the route's first point near 52.48 and last near 51.51.
            Assert.True(mObservor.Markers.First().Latitude > 52.3 && mObservor.Markers.Last().Latitude < 51.6);
            // A route search reports no single location.
            Assert.Null(mObservor.Location);
            Assert.Equal(52.48, mObservor.Route.First().Latitude, 1);
            Assert.Equal(51.51, mObservor.Route.Last().Latitude, 1);
        }

        [Fact]
        public void RouteFromTheCurrentLocationToAnAddress()
        {
            var controller = LoadNetwork("UK", true);
            controller.UserLocationUpdateReceived(-0.1278, 51.5074);
            controller.SearchByCurrentAndToAddresses("Birmingham", mObservor, mObservor, mApp);
            mObservor.Wait(1);
            // The London fix serves as one end, giving 11 stations and the same route ends as the
            // address route.
            Assert.Equal(11, mObservor.Markers.Count);
            Assert.Equal(52.48, mObservor.Route.First().Latitude, 1);
            Assert.Equal(51.51, mObservor.Route.Last().Latitude, 1);
        }

        [Fact]
        public void UnknownPlaceIsNotFound()
        {
            var controller = LoadNetwork("UK", true);
            controller.SearchByFromAndToAddresses("Atlantis", "London", mObservor, mObservor, mApp);
            mObservor.Wait(1);
            // An unknown place ends the search with a single not-found call.
            Assert.Equal(new[] { "not-found:Location has not been found." }, mObservor.Calls);
        }

        [Fact]
        public void RegionTextPicksBetweenPlacesOfOneName()
        {
            // With the IE network loaded, a name that several places share must resolve to the one
            // whose station is 26.
            var controller = LoadNetwork("IE", true);
            mObservor.Controller = controller;
            controller.SearchByAddress("Newport", mObservor, mApp);
            mObservor.Wait(2);
            Assert.Equal(new[] { 26 }, Found());
        }

        [Fact]
        public void UntickedFiltersAndTheNetworkCodeExcludeStations()
        {
            var controller = LoadNetwork("UK", false);
            // Unticks every facility except id 7, so only stations offering it can remain.
            foreach (var facility in controller.Facilities.Where(f => f.Id != 7))
            {
                controller.SetFacilitySelected(facility, false);
            }
            controller.GetStations(mObservor, -0.1278, 51.5074, mApp);
            mObservor.Wait(1);
            // Stations 3 and 5 pass both the facility filter and the international network code.
            Assert.Equal(new[] { 3, 5 }, Found().OrderBy(i => i));
            // Option 105 maps to the icon path that the loaded configuration gives for that card
            // type.
            Assert.Equal(mServer.Root + "/icons/shell.png", controller.NetworkUrlForOption(105));
        }
    }
}
