/*
 * Exposes a few LanguageResources strings as static properties under the Translations namespace.
 * Each getter reads the resource again on every access rather than caching it.
 */
using draviTo;

namespace draviTo.Translations {
    public class GlobalLanguages
    {
        /// <summary>
        /// Instances hold no state, since every member is static.
        /// </summary>
        public GlobalLanguages ()
        {
        }

                
        public static string Send {
            get { return LanguageResources.Send; }
        }

        public static string ReportProblem {
            get { return LanguageResources.ReportProblem; }
        }

        public static string ThankYou {
            get { return LanguageResources.ThankYou; }
        }

        /// <summary>
        /// Exposes the ProblemButtonTitle resource under a different name.
        /// </summary>
        public static string ReportProblemButtonTitle {
            get { return LanguageResources.ProblemButtonTitle; }
        }

        public static string EnterComment {
            get { return LanguageResources.EnterComment; }
        }

    }
}
