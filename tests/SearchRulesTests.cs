/*
 * Tests SearchController's checks that end a search before any request. A MemorySettings store and
 * a Recorder observer log each callback as kind:message. StoredConfig serialises a small
 * configuration into the settings under SettingsKey, and every new SearchController reads it from
 * there, so ticks set through one controller show up in the next.
 */
using System.Collections.Generic;
using draviTo;
using Xunit;

namespace draviTo.Tests
{
    /// <summary>
    /// Search rules that stop before any request is sent.
    /// </summary>
    public class SearchRulesTests
    {
        /// <summary>
        /// facilityTicked decides Car Wash. Shop is always unticked, and the one card network is
        /// ticked with id 5, matching the card type's icon.
        /// </summary>
        private static MemorySettings StoredConfig(bool facilityTicked)
        {
            var settings = new MemorySettings();
            var raw = new RAWConfigAPI
            {
                UrlName = "ukfuels",
                Facilities = new List<Catalogue> { new Catalogue { Id = 1, Name = "Car Wash", Selected = facilityTicked }, new Catalogue { Id = 2, Name = "Shop", Selected = false } },
                CardNetworks = new List<Catalogue> { new Catalogue { Id = 5, Name = "Fuel Card", Selected = true } },
                Networks = new List<Catalogue>(),
                CardTypes = new List<CardType> { new CardType { Id = 5, IconPath = "http://icons/5.png" } }
            };
            settings.SetValue(Newtonsoft.Json.JsonConvert.SerializeObject(raw), SharedConstants.SettingsKey);
            return settings;
        }

        [Fact]
        public void EmptyFieldsAndMissingLocationGiveTheirMessages()
        {
            var observor = new Recorder();
            var controller = new SearchController(StoredConfig(true), "");
            var app = new TestAppConfiguration();
            // Text that is only whitespace counts as empty. The address search reports its own
            // wording, and the two route searches report the address message.
            controller.SearchByAddress("  ", observor, app);
            controller.SearchByFromAndToAddresses("Leeds", " ", observor, observor, app);
            controller.SearchByCurrentAndToAddresses("", observor, observor, app);
            // No fix has been stored, so the current-location search gives the accuracy message.
            controller.SearchByCurrentLocation(observor, app);
            Assert.Equal(new[] { "not-found:Specify the location", "not-found:Please specify an address",
                                 "not-found:Please specify an address",
                                 "search-error:Sorry, your current location could not be determined to a high enough accuracy" }, observor.Calls);
        }

        [Fact]
        public void NothingTickedIsReportedForThatListAndNothingIsSent()
        {
            var settings = StoredConfig(false);
            // A stored fix lets the location check pass, so the facility check is reached.
            settings.SetValue(51.5, SharedConstants.CurrentLocationLatitude);
            settings.SetValue(-0.12, SharedConstants.CurrentLocationLongitude);
            // Points requests at a loopback port where no test server is started; the single
            // recorded call shows the search stopped first.
            SharedConstants.URLRoot = "http://127.0.0.1:1";
            var observor = new Recorder();
            new SearchController(settings, "").SearchByCurrentLocation(observor, new TestAppConfiguration());
            // Both facilities are unticked, so the message names the Facility list; the ticked
            // card network passes.
            Assert.Equal(new[] { "none-ticked:Facility" }, observor.Calls);
        }

        [Fact]
        public void StoredTicksAreRestoredByNameAfterAReload()
        {
            var settings = StoredConfig(true);
            var controller = new SearchController(settings, "");
            // Catalogues carrying only an Id are enough to tick and untick the stored facilities.
            controller.SetFacilitySelected(new Catalogue { Id = 2 }, true);
            controller.SetFacilitySelected(new Catalogue { Id = 1 }, false);

            var reloaded = new SearchController(settings, "");
            // A fresh controller over the same settings sees Car Wash off and Shop on, in stored
            // order.
            Assert.Equal(new[] { false, true }, reloaded.Facilities.ConvertAll(f => f.Selected));
            Assert.Equal("http://icons/5.png", reloaded.NetworkUrlForOption(5));
            // An option id with no card type gives an empty string.
            Assert.Equal("", reloaded.NetworkUrlForOption(9));
        }
    }
}
