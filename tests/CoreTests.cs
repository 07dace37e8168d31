/*
 * Checks the core controllers that need no server: the country list and the stored country choice,
 * translated texts for each chosen language, the privacy policy URL, analytics screen names and
 * string helpers. The chosen language is shared state that lives outside any one controller;
 * UseLanguage sets it, and every test that changes it resets it in a finally block so it does not
 * carry over. Observer calls are captured by a Recorder as strings such as "screen:MapScreen", and
 * settings go to an in-memory MemorySettings.
 */
using System.Globalization;
using System.Linq;
using draviTo;
using draviTo.Controllers;
using draviTo.Translations;
using Xunit;

namespace draviTo.Tests
{
    /// <summary>
    /// The core's jobs that need no server: country list, texts, privacy URL, analytics, helpers.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// A throwaway controller is built only to call SetLanguage. Controllers created earlier
        /// also pick up the change, as the texts test shows.
        /// </summary>
        private static void UseLanguage(string code)
        {
            new LanguageSelectController(new Recorder(), null, new MemorySettings()).SetLanguage(code);
        }

        [Fact]
        public void CountryListMarksTheChosenCountryAndStoresTheChoice()
        {
            var settings = new MemorySettings();
            var observor = new Recorder();
            var controller = new LanguageSelectController(observor, "fr", settings);

            // The list has eleven entries, and constructing the controller with "fr" marks exactly
            // one of them: the FR entry.
            Assert.Equal(11, controller.Languages.Count);
            Assert.Equal("FR", controller.Languages.Single(l => l.Selected).CountryCode);

            controller.OnLanguageSelected(controller.Languages.First(l => l.CountryCode == "DE"));
            Assert.Equal("DE", controller.GetSelectedLanguageCode());
            // Choosing a country makes it the selected code and also writes a '|'-joined list of
            // country names to the settings.
            Assert.Equal("Germany|Austria|Luxembourg", settings.GetValue(SharedConstants.CountryExt));
            controller.OnLanguageSelected(controller.Languages.First(l => l.CountryCode == "SG"));
            controller.OnLanguageSelected(controller.Languages.First(l => l.CountryCode == "MY"));
            // The observer gets one language-set call per choice. The first choice (DE) records
            // False and the later SG and MY choices record True. ShouldSkipIntro is still false
            // after all three.
            Assert.Equal(new[] { "language-set:False", "language-set:True", "language-set:True" }, observor.Calls);
            Assert.False(controller.ShouldSkipIntro());
        }

        [Fact]
        public void TextsFollowTheChosenLanguageAndFallBackToEnglish()
        {
            try
            {
                // This controller is created before any language is set, yet its texts change
                // afterwards. So the texts are looked up each time they are read, not fixed when
                // the controller is constructed.
                var search = new SearchController(new MemorySettings(), "");
                UseLanguage("en-GB");
                Assert.Equal(new[] { "Station Finder", "Along Route", "Community Network" },
                             new[] { search.TxtStationFinder, search.TxtAlongRoute, new NetworkSelectionController(new MemorySettings(), new Recorder()).TxtNationalNetworks });
                UseLanguage("es-ES");
                Assert.Equal(new[] { "Largo de Ruta", "Seleccionar País", "España" },
                             new[] { search.TxtAlongRoute, new LanguageSelectController(new Recorder(), null, null).TxtHeading,
                                     new LanguageSelectController(new Recorder(), null, null).Languages.Last(l => l.CountryCode == "ES").Name });
                UseLanguage("fr-FR");
                Assert.Equal("Paramètres", new DraviToTabController().TxtSettings);
                UseLanguage("nl-NL");
                Assert.Equal("Langs Route", search.TxtAlongRoute);
                // da-DK gives the English text, which shows the fallback for a language without
                // its own translation.
                UseLanguage("da-DK");
                Assert.Equal("Along Route", search.TxtAlongRoute);
            }
            finally
            {
                // This runs even when an assertion fails, because the language change outlives the
                // test.
                UseLanguage("");
            }
        }

        [Fact]
        public void PrivacyUrlFollowsTheCultureUnlessTheAppHasItsOwnPolicy()
        {
            var saved = CultureInfo.CurrentCulture;
            try
            {
                var controller = new PrivacyPolicyController();
                var config = new TestAppConfiguration();
                // This first URL is taken from CurrentCulture; here that culture is en-IE.
                CultureInfo.CurrentCulture = new CultureInfo("en-IE");
                Assert.Equal("https://privacy.fuelcards.example/legal/en-ie/privacy-policy-en-ie/", controller.GetUrl(config));
                CultureInfo.CurrentCulture = new CultureInfo("es-ES");
                UseLanguage("es-ES");
                Assert.Equal("https://privacy.fuelcards.example/legal/es-es/privacy-policy-es-es/", controller.GetUrl(config));
                // The culture stays es-ES but the URL switches to en-gb, so the chosen language
                // takes precedence over the culture.
                UseLanguage("en-GB");
                Assert.Equal("https://privacy.fuelcards.example/legal/en-gb/privacy-policy-en-gb/", controller.GetUrl(config));
                // With OwnPolicy set, the URL comes from the configuration instead of the
                // culture-based pattern.
                config.OwnPolicy = true;
                Assert.Equal("https://policy.example/es-es", controller.GetUrl(config));
            }
            finally
            {
                // CurrentCulture belongs to the thread, so it is put back here; otherwise it would
                // leak into later tests that run on the same thread.
                CultureInfo.CurrentCulture = saved;
                UseLanguage("");
            }
        }

        [Fact]
        public void AnalyticsReportsEachScreenName()
        {
            var observor = new Recorder();
            var analytics = new AnalyticsController(observor);
            analytics.OnLanguageShown();
            analytics.OnNetworkShown();
            analytics.OnSearchShown();
            analytics.OnMapShown();
            // Each On...Shown call records one screen event, and the events appear in call order.
            Assert.Equal(new[] { "screen:LanguageScreen", "screen:NetworkScreen", "screen:SearchScreen", "screen:MapScreen" }, observor.Calls);
        }

        [Fact]
        public void TabSplashAndGlobalTextsAndHelpers()
        {
            Assert.Equal("SEARCH", new DraviToTabController().TxtSearch);
            Assert.Equal("Try Again", new SplashController().TxtTryAgain);
            Assert.Equal("Review App", GlobalLanguages.ReportProblemButtonTitle);
            Assert.Contains("About us:", new AboutUsController().AboutUs());
            // SentenceCase upper-cases the first letter, lower-cases the rest, and leaves an empty
            // string empty.
            Assert.Equal("Hello world", StringHelpers.SentenceCase("hELLO wORLD"));
            Assert.Equal("", StringHelpers.SentenceCase(""));
        }
    }
}
