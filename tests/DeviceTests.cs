/*
 * Drives the app end to end through DeviceSession. Each test boots a device process, issues text
 * commands such as tap, type, back, location and dialog, and asserts on the printed text, mostly
 * the dump from "screen". Most tests start from AtSearch, which waits out the splash and answers
 * the location permission dialog. Some tests boot two sessions on one data folder to check that
 * ticks and the last location fix survive a restart. Any "[error]" in a command's output fails the
 * test inside Send.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace draviTo.Tests
{
    /// <summary>
    /// The app's jobs, driven through the console device with the stand-in servers behind it.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Boots the app, lets the splash load the default configuration, and answers the location
        /// permission dialog.
        /// </summary>
        private static DeviceSession AtSearch(string permission = "Allow", string locale = "en-GB", string dataDir = null)
        {
            var device = new DeviceSession(locale, dataDir);
            // Three seconds covers the splash's configuration load; the splash test shows
            // MainActivity after the same wait.
            device.Send("wait 3");
            device.Send("dialog " + permission);
            return device;
        }

        private static int Count(string text, string pattern)
        {
            // The pattern is a regular expression, so callers escape brackets and dots.
            return Regex.Matches(text, pattern).Count;
        }

        [Fact]
        public void SplashShowsTitleAndVersionThenOpensSearch()
        {
            using (var device = new DeviceSession())
            {
                // Sent before any wait, this still catches the splash screen.
                var splash = device.Send("screen");
                Assert.StartsWith("SplashActivity", splash);
                Assert.Contains("#stationTitleLabel \"Station Finder\"", splash);
                Assert.Contains("#versionLabel \"v1.0.1\"", splash);

                var main = device.Send("wait 3", "screen");
                Assert.StartsWith("MainActivity", main);
                Assert.Contains("#lblStationFind \"Station Finder\"", main);
            }
        }

        [Fact]
        public void SplashOffersRetryWhenTheConfigurationCannotBeFetched()
        {
            using (var device = new DeviceSession(serverUp: false))
            {
                // With no server, the splash stays up after the wait and offers a retry.
                var screen = device.Send("wait 3", "screen");
                Assert.StartsWith("SplashActivity", screen);
                Assert.Contains("\"Something went wrong. Please try again.\" [Try Again]", screen);
                screen = device.Send("dialog Try Again", "screen");
                // Exactly one button after the failed retry shows the dialog was replaced, not
                // stacked a second time.
                Assert.Equal(1, Count(screen, "\\[Try Again\\]"));
                Assert.StartsWith("SplashActivity", screen);
            }
        }

        [Fact]
        public void CountryListMarksTheChosenCountryAndSingaporeSkipsTheNetworkChoice()
        {
            using (var device = AtSearch())
            {
                var list = device.Send("tap toolbar_button_settings", "screen");
                // Eleven countries are listed. The stored UK carries the active check and the
                // other 10 carry the disabled one.
                Assert.Equal(11, Count(list, "#languageTitle"));
                Assert.Matches("#languageTitle \"UK\"\\s+ImageView #country_checkbox img=check_act", list);
                Assert.Equal(10, Count(list, "img=check_desabled"));

                var network = device.Send("tap Spain", "screen");
                Assert.Contains("#nationalTitle \"Community Network\"", network);
                Assert.Contains("#internationalTitle \"International Network\"", network);

                // Singapore skips the network screen: after tapping it the search box is already
                // there to type into.
                device.Send("back", "tap Singapore", "type locationSearchBox Singapore", "tap btnSearch");
                var map = device.Send("screen");
                // Three stations match latitude 1.x and longitude 103.x. The pattern requires a
                // tag, so the pin on the searched point isn't counted.
                Assert.Equal(3, Count(map, "marker \\d+ 1\\.\\d+,103\\.\\d+ tag="));
            }
        }

        [Fact]
        public void NetworkScreenLoadsTheChosenNetworkForSearch()
        {
            using (var device = AtSearch())
            {
                device.Send("tap toolbar_button_settings", "tap Spain", "tap internationalImage");
                var search = device.Send("screen");
                Assert.Contains("#lblStationFind", search);
                var map = device.Send("type locationSearchBox Madrid", "tap btnSearch", "screen");
                // Tags are compared in output order, so the stations must come back as 27 then 29.
                Assert.Equal(new[] { "27", "29" }, Regex.Matches(map, "tag=(\\d+)").Select(m => m.Groups[1].Value));
            }
        }

        [Fact]
        public void NetworkScreenShowsTheErrorWhenTheLoadFails()
        {
            using (var device = AtSearch())
            {
                device.Send("tap toolbar_button_settings", "tap France");
                // Stopping the server after France is chosen makes the next network load fail.
                device.Server.Dispose();
                var screen = device.Send("tap nationalImage", "screen");
                Assert.Contains("Dialog \"Something went wrong. Please try again.\" [Ok]", screen);
                // The network titles still showing means the app stayed on the network screen
                // behind the dialog.
                Assert.Contains("#nationalTitle", screen);
            }
        }

        [Fact]
        public void SearchNearAnAddressOpensTheMapWithItsStations()
        {
            using (var device = AtSearch())
            {
                var map = device.Send("type locationSearchBox London", "tap btnSearch", "screen");
                // Six station markers carry 16x16 bitmap icons. Marker 7, with the default icon,
                // sits on the searched point, and an address search draws a route of 0 points.
                Assert.Equal(6, Count(map, "tag=\\d+ icon=bitmap 16x16"));
                Assert.Contains("marker 7 51.50740,-0.12780 icon=default", map);
                Assert.Contains("bounds 51.37000,-0.42000 to 51.65600,-0.00300", map);
                Assert.Contains("route 0 points", map);
            }
        }

        [Fact]
        public void SearchNearTheCurrentLocationUsesTheLastFix()
        {
            string data;
            using (var device = AtSearch())
            {
                data = device.DataDir;
                // "location" injects a fix, and the checkbox makes the search use it instead of
                // the text box.
                var map = device.Send("location 53.4808 -2.2426", "tap locationCheckbox", "tap btnSearch", "screen");
                Assert.Equal(3, Count(map, "marker \\d+ 53\\.\\d+,-2\\.\\d+ tag="));
                // The default-icon marker is the fix itself, not a station.
                Assert.Contains("53.48080,-2.24260 icon=default", map);
            }
            // The fix stored on an English phone is read back on a Spanish one, whose decimal mark
            // is a comma.
            using (var device = AtSearch("Deny", "es-ES", data))
            {
                // Deny means this session takes no new fix, so the three stations come only from
                // the fix the first session stored.
                var map = device.Send("tap locationCheckbox", "tap btnSearch", "screen");
                Assert.Equal(3, Count(map, "marker \\d+ 53\\.\\d+,-2\\.\\d+ tag="));
            }
        }

        [Fact]
        public void SearchAlongARouteDrawsItWithStartAndEndPins()
        {
            using (var device = AtSearch())
            {
                // Leaves a map from an earlier search behind, so the route search runs over an
                // existing map.
                device.Send("type locationSearchBox Manchester", "tap btnSearch", "back");
                var map = device.Send("tap alongRouteCheckBox", "type txtFrom London", "type txtTo Birmingham", "tap btnSearch", "screen");
                // Eleven stations along the route. No default pin is drawn, only the start and end
                // pins.
                Assert.Equal(11, Count(map, "tag=\\d+"));
                Assert.DoesNotContain("icon=default", map);
                // The route's first point is Birmingham and its last is London, so it runs from
                // the destination back to the start.
                Assert.Contains("route 11 points from 52.48620,-1.89040 to 51.50740,-0.12780", map);
                Assert.Contains("51.50740,-0.12780 icon=pin_source", map);
                Assert.Contains("52.48620,-1.89040 icon=pin_destination", map);
            }
        }

        [Fact]
        public void SearchFromTheCurrentLocationToAnAddress()
        {
            using (var device = AtSearch())
            {
                var map = device.Send("location 51.5074 -0.1278", "tap alongRouteCheckBox", "tap locationAlongRouteCheckbox",
                                      "type txtTo Birmingham", "tap btnSearch", "screen");
                // The same route as from the typed London address, so the fix is used as the
                // start.
                Assert.Contains("route 11 points from 52.48620,-1.89040 to 51.50740,-0.12780", map);
            }
        }

        [Fact]
        public void EmptyFieldsAndUnknownPlacesGiveTheirMessages()
        {
            using (var device = AtSearch())
            {
                // An empty box is marked with a red background rather than a dialog.
                Assert.Contains("#locationSearchBox \"\" bg=rounded_corner_red", device.Send("tap btnSearch", "screen"));
                Assert.Contains("\"Location has not been found.\" [Ok]", device.Send("type locationSearchBox Atlantis", "tap btnSearch", "screen"));
                // Closes the not-found dialog so the next dump shows only the new message.
                device.Send("dialog Ok");
                // Only the destination is filled, which gives the address message.
                Assert.Contains("\"Please specify an address\" [Ok]", device.Send("tap alongRouteCheckBox", "type txtTo Leeds", "tap btnSearch", "screen"));
            }
        }

        [Fact]
        public void FilterTicksAreKeptAndAListWithNothingTickedIsShownInRed()
        {
            string data;
            using (var device = AtSearch())
            {
                data = device.DataDir;
                // One tap opens the options list, as the second session shows.
                device.Send("tap btnNetworkOptions");
                foreach (var option in new[] { "Core Network", "Motorway", "Truck Stop", "Supermarket" })
                {
                    device.Send("tap " + option);
                }
                // The second tap hides the list again before searching.
                var screen = device.Send("tap btnNetworkOptions", "type locationSearchBox London", "tap btnSearch", "screen");
                Assert.Contains("#lblNetworkOptions \"Network Options\" color=red", screen);
                Assert.Contains("#btnNetworkOptions img=down_arrow", screen);
                // A scrollY starting with a nonzero digit means the form scrolled away from the
                // top instead of opening the map.
                Assert.Matches("ScrollView #searchScrollView scrollY=[1-9]", screen);
                Assert.DoesNotContain("MapScreen", screen);
            }
            // Boots on the same data folder to check that the ticks were stored.
            using (var device = AtSearch(dataDir: data))
            {
                var screen = device.Send("tap btnNetworkOptions", "screen");
                Assert.Contains("CheckBox [ ] \"Core Network\"", screen);
                Assert.Contains("CheckBox [ ] \"Supermarket\"", screen);
                // Car Wash, untouched in the first session, is still ticked.
                Assert.Contains("CheckBox [x] \"Car Wash\"", device.Send("tap btnFacilities", "screen"));
            }
        }

        [Fact]
        public void StationPanelGivesDirectionsAndStoresAProblemReport()
        {
            using (var device = AtSearch())
            {
                // "marker 1" opens that station's panel.
                var panel = device.Send("type locationSearchBox London", "tap btnSearch", "marker 1", "screen");
                Assert.Contains("#titleLabel \"Vauxhall Cross\"", panel);
                Assert.Contains("#addressText \"Shell\\n12 Wandsworth Road\\nLondon\\nSW8 2LG\\nCore Network: UK Fuels, Shell\"", panel);
                // Without any fix, directions give the accuracy message.
                Assert.Contains("\"Sorry, your current location could not be determined to a high enough accuracy\" [Ok]",
                                device.Send("tap btnGetDirections", "screen"));

                device.Send("dialog Ok", "location 51.5 -0.1");
                // With a fix, the device prints the link it opens: the start is the fix and the
                // end is the station's coordinates.
                Assert.Contains("[open] https://maps.google.com/maps?saddr=51.5,-0.1&daddr=51.4861,-0.1236", device.Send("tap btnGetDirections"));

                var thanks = device.Send("tap btnLeaveComment", "type edit_text Pump 3 is out of order", "tap btnSubmitComment", "screen");
                Assert.Contains("#feedbackCompletePara \"Thank you very much\"", thanks);
                // The report is written to a file in the data folder, holding the comment, the
                // station's name and address, and the asserted number.
                var database = File.ReadAllText(Path.Combine(device.DataDir, "firebase.json"));
                Assert.Contains("Pump 3 is out of order", database);
                Assert.Contains("Vauxhall Cross Shell, 12 Wandsworth Road", database);
                Assert.Contains("00001", database);
            }
        }

        [Fact]
        public void TrafficButtonTogglesTheMapIndicatorAndSetting()
        {
            using (var device = AtSearch())
            {
                // The first tap turns both the map's traffic layer and the toolbar indicator on.
                var map = device.Send("type locationSearchBox London", "tap btnSearch", "tap toolbar_button_traffic", "screen");
                Assert.Contains("traffic on", map);
                Assert.Contains("#traffic_indicator bg=green", map);
                // A second tap turns both off again.
                map = device.Send("tap toolbar_button_traffic", "screen");
                Assert.Contains("traffic off", map);
                Assert.Contains("#traffic_indicator bg=red", map);
            }
        }

        [Fact]
        public void ToolbarAndBackMoveBetweenScreens()
        {
            using (var device = AtSearch())
            {
                device.Send("type locationSearchBox London", "tap btnSearch");
                // Back from the map returns to search.
                Assert.Contains("#lblStationFind", device.Send("back", "screen"));
                Assert.Contains("#languageListView", device.Send("tap toolbar_button_settings", "screen"));
                Assert.Contains("#lblStationFind", device.Send("back", "screen"));
                // The Settings entry's own backButton also returns to search.
                Assert.Contains("#lblStationFind", device.Send("tap Settings", "tap backButton", "screen"));
                Assert.StartsWith("PrivacyPolicyActivity", device.Send("tap toolbar_button_privacy", "screen"));
            }
        }

        [Fact]
        public void PrivacyScreenShowsThePolicyOfTheCultureAndCloses()
        {
            using (var device = AtSearch())
            {
                var privacy = device.Send("tap toolbar_button_privacy", "screen");
                Assert.Contains("#titleBar \"Privacy Policy\"", privacy);
                // The policy address follows the culture; the Spanish test checks the es-es one.
                Assert.Contains("url=https://privacy.fuelcards.example/legal/en-gb/privacy-policy-en-gb/", privacy);
                Assert.StartsWith("MainActivity", device.Send("tap close_button", "screen"));
            }
        }

        [Fact]
        public void LocationIsOnlyTakenOnceThePermissionIsAllowed()
        {
            using (var device = new DeviceSession())
            {
                // Without AtSearch, the permission dialog is still open after the splash.
                Assert.Contains("[Allow] [Deny]", device.Send("wait 3", "screen"));
                // After Deny, the injected fix is ignored, so the current-location search has no
                // fix.
                var refused = device.Send("dialog Deny", "location 53.4808 -2.2426", "tap locationCheckbox", "tap btnSearch", "screen");
                Assert.Contains("\"Sorry, your current location could not be determined to a high enough accuracy\" [Ok]", refused);
            }
        }

        [Fact]
        public void EachScreenReportsItsNameToAnalytics()
        {
            using (var device = new DeviceSession())
            {
                var boot = device.Send("wait 3");
                // Boot alone must report SearchScreen exactly once.
                Assert.Equal(1, Count(boot, "screen SearchScreen"));
                // Every Send's output is kept, so the log holds each analytics line from boot to
                // the map.
                var log = boot + device.Send("dialog Allow", "tap toolbar_button_settings") + device.Send("tap Spain")
                          + device.Send("back", "back", "type locationSearchBox London", "tap btnSearch");
                // Distinct keeps the first occurrence of each name in order, so this checks the
                // order in which screens were first reported, not how often.
                Assert.Equal(new[] { "SearchScreen", "LanguageScreen", "NetworkScreen", "MapScreen" },
                             Regex.Matches(log, "\\[analytics\\] screen (\\w+)").Select(m => m.Groups[1].Value).Distinct());
            }
        }

        [Fact]
        public void ScreensAreInSpanishOnASpanishDevice()
        {
            using (var device = AtSearch(locale: "es-ES"))
            {
                var search = device.Send("screen");
                // Labels are compared exactly, trailing space included.
                Assert.Contains("#lblStationFind \"Buscador de gasolina \"", search);
                Assert.Contains("#alongRouteCheckBox [ ] \"Largo de Ruta\"", search);
                Assert.Contains("#toolbar_button_settings \"Configuración\"", search);
                Assert.Contains("#titleBar \"Seleccionar País\"", device.Send("tap toolbar_button_settings", "screen"));
                Assert.Contains("url=https://privacy.fuelcards.example/legal/es-es/privacy-policy-es-es/",
                                device.Send("back", "tap toolbar_button_privacy", "screen"));
            }
        }

        [Fact]
        public void OnboardingTourPagesThroughAndFinishes()
        {
            using (var device = AtSearch())
            {
                // Opening the privacy screen over the tour and going back checks that the tour
                // comes back on its first page.
                var first = device.Send("start OnBoardingActivity", "start PrivacyPolicyActivity", "back", "screen");
                Assert.Contains("#slide_text \"Some text part 1\"", first);
                Assert.Equal(1, Count(first, "img=Screen2"));
                // After "swipe 2" the third text shows, with one active pagination mark.
                var third = device.Send("swipe 2", "screen");
                Assert.Contains("#slide_text \"Some text part 3\"", third);
                Assert.Equal(1, Count(third, "pagination_active"));
                // "swipe 4" ends the tour and lands on MainActivity.
                Assert.StartsWith("MainActivity", device.Send("swipe 4", "screen"));
            }
        }
    }
}
