/*
 * Reports which screen has appeared by passing a fixed screen name to the observer given at
 * construction. Each On...Shown method makes exactly one OnScreenShow call and keeps no other
 * state.
 */
namespace draviTo
{
    public class AnalyticsController
    {
        private IAnalyticsObservor mObservor = null;
        private const string mLanguageScreen = "LanguageScreen";
        private const string mNetworkScreen = "NetworkScreen";
        private const string mSearchScreen = "SearchScreen";
        private const string mMapScreen = "MapScreen";

        /// <summary>
        /// The observer is stored without a null check, so passing null fails only later, at the
        /// first screen report.
        /// </summary>
        public AnalyticsController(IAnalyticsObservor observor)
        {
            mObservor = observor;
        }

        public void OnLanguageShown()
        {
            mObservor.OnScreenShow(mLanguageScreen);
        }

        public void OnNetworkShown()
        {
            mObservor.OnScreenShow(mNetworkScreen);
        }

        public void OnSearchShown()
        {
            mObservor.OnScreenShow(mSearchScreen);
        }

        public void OnMapShown()
        {
            mObservor.OnScreenShow(mMapScreen);
        }
    }
}
