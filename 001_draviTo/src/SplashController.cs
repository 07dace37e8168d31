/*
 * Supplies the station-finder text, a try-again label and a generic error message, each read from
 * LanguageResources whenever the property is read, with no caching or fallback.
 */
namespace draviTo
{
    public class SplashController
    {
        public SplashController()
        {
        }

        public string StationFinderTxt
        {
            get
            {
                return LanguageResources.StationFinder;
            }
        }

        public string TxtTryAgain
        {
            get
            {
                return LanguageResources.TryAgain;
            }
        }

        public string TxtGenericError
        {
            get
            {
                return LanguageResources.GenericError;
            }
        }
    }
}
