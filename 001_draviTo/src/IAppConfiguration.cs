/*
 * Per-app settings the shared code reads: default coordinates, keys, default config code and
 * choices, search region, privacy policy and feature flags.
 */
using draviTo;

namespace draviTo
{
    public interface IAppConfiguration
    {
        double DefaultLongitude { get; }
        double DefaultLatitude { get; }

        string GeolocationKey { get; }
        string GetConfigDefaultUrlCode { get; }

        ConfigChoice GetConfigChoices { get; }

        string GoogleSearchRegion { get; }

        /// <summary>
        /// PrivacyPolicyController calls this only when HasOwnPrivacyPolicy is true, passing a
        /// lowercased culture name.
        /// </summary>
        string GetPrivacyPolicy(string langCode);
        bool HasOwnPrivacyPolicy { get; }

        bool CanReportOnStations { get;  }

        bool SendsNetworkID { get; }
    }
}
