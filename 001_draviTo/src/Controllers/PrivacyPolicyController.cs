/*
 * Supplies the privacy policy label and builds the policy URL for the current culture, letting the
 * app configuration supply its own URL first.
 */
using System;
using System.Globalization;

namespace draviTo.Controllers {
	public class PrivacyPolicyController {
		public PrivacyPolicyController() {
		}

		public string TxtPrivacyPolicy() {
			return LanguageResources.PrivacyPolicy;
		}

		public string GetUrl(IAppConfiguration configuration) {
			// Lowercasing lets a name such as "en-US" match the literals below.
			string cultureName = CultureInfo.CurrentCulture.CompareInfo.Name.ToLower();

			if (configuration.HasOwnPrivacyPolicy) {
				return configuration.GetPrivacyPolicy(cultureName);
			}

			string baseUrl = "https://privacy.fuelcards.example/legal/";
			string page = LanguageResources.PrivacyPolicyURL;

			// Four cultures get fixed pages; any other culture uses the localized resource page,
			// e.g. "nl-be" gives the base URL plus "nl-be/privacy-policy-nl-be/".
			if (cultureName == "en-us") {
				page = "en-us/privacy-policy-en-us/";
			}
			if (cultureName == "nl-be") {
				page = "nl-be/privacy-policy-nl-be/";
			}
			if (cultureName == "fr-be") {
				page = "fr-be/privacy-policy-fr-be/";
			}
			if (cultureName == "en-ie") {
				page = "en-ie/privacy-policy-en-ie/";
			}

			return baseUrl + page;
		}
	}
}
