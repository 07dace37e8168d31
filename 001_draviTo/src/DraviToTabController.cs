/*
 * Exposes the text labels a tab view shows. Each property reads LanguageResources again on every
 * get rather than caching the value, so a label follows whatever that resource class returns at
 * the time it is read.
 */
using System;

namespace draviTo
{
    public class DraviToTabController
    {
        public DraviToTabController()
        {
        }

        public string TxtSettings
        {
            get
            {
                return LanguageResources.Settings;
            }
        }

        public string TxtShowTraffic
        {
            get
            {
                return LanguageResources.ShowTraffic;
            }
        }

        public string TxtPrivacyPolicy
        {
            get
            {
                return LanguageResources.PrivacyPolicy;
            }
        }

        public string TxtSearch
        {
            get
            {
                // Only the search label is upper-cased, and the parameterless ToUpper() applies
                // the current culture's casing rules.
                return LanguageResources.Search.ToUpper();
            }
        }

        public string TxtBack
        {
            get
            {
                return LanguageResources.Back;
            }
        }
    }
}
