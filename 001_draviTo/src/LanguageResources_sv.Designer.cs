namespace draviTo {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class LanguageResources_sv {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageResources_sv() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("draviTo.LanguageResources.sv", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(LanguageResources_sv)).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string NationalNetwork {
            get {
                return ResourceManager.GetString("NationalNetwork", resourceCulture);
            }
        }
        
        internal static string InternationalNetwork {
            get {
                return ResourceManager.GetString("InternationalNetwork", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string ShowTraffic {
            get {
                return ResourceManager.GetString("ShowTraffic", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        internal static string NearLocation {
            get {
                return ResourceManager.GetString("NearLocation", resourceCulture);
            }
        }
        
        internal static string AlongRoute {
            get {
                return ResourceManager.GetString("AlongRoute", resourceCulture);
            }
        }
        
        internal static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        internal static string SearchByNetwork {
            get {
                return ResourceManager.GetString("SearchByNetwork", resourceCulture);
            }
        }
        
        internal static string NetworkOptions {
            get {
                return ResourceManager.GetString("NetworkOptions", resourceCulture);
            }
        }
        
        internal static string SiteFacilities {
            get {
                return ResourceManager.GetString("SiteFacilities", resourceCulture);
            }
        }
        
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        internal static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        internal static string StationFinder {
            get {
                return ResourceManager.GetString("StationFinder", resourceCulture);
            }
        }
        
        internal static string CurrentLocation {
            get {
                return ResourceManager.GetString("CurrentLocation", resourceCulture);
            }
        }
        
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        internal static string SpecifyLocation {
            get {
                return ResourceManager.GetString("SpecifyLocation", resourceCulture);
            }
        }
        
        internal static string GetDirections {
            get {
                return ResourceManager.GetString("GetDirections", resourceCulture);
            }
        }
        
        internal static string LanguageSubheading {
            get {
                return ResourceManager.GetString("LanguageSubheading", resourceCulture);
            }
        }
        
        internal static string CountrySelector {
            get {
                return ResourceManager.GetString("CountrySelector", resourceCulture);
            }
        }
        
        internal static string GenericError {
            get {
                return ResourceManager.GetString("GenericError", resourceCulture);
            }
        }
        
        internal static string SpecifyAddress {
            get {
                return ResourceManager.GetString("SpecifyAddress", resourceCulture);
            }
        }
        
        internal static string CurrentLocationError {
            get {
                return ResourceManager.GetString("CurrentLocationError", resourceCulture);
            }
        }
        
        internal static string Austria {
            get {
                return ResourceManager.GetString("Austria", resourceCulture);
            }
        }
        
        internal static string Luxembourg {
            get {
                return ResourceManager.GetString("Luxembourg", resourceCulture);
            }
        }
        
        internal static string UK {
            get {
                return ResourceManager.GetString("UK", resourceCulture);
            }
        }
        
        internal static string Ireland {
            get {
                return ResourceManager.GetString("Ireland", resourceCulture);
            }
        }
        
        internal static string Italy {
            get {
                return ResourceManager.GetString("Italy", resourceCulture);
            }
        }
        
        internal static string Germany {
            get {
                return ResourceManager.GetString("Germany", resourceCulture);
            }
        }
        
        internal static string France {
            get {
                return ResourceManager.GetString("France", resourceCulture);
            }
        }
        
        internal static string Portugal {
            get {
                return ResourceManager.GetString("Portugal", resourceCulture);
            }
        }
        
        internal static string Netherlands {
            get {
                return ResourceManager.GetString("Netherlands", resourceCulture);
            }
        }
        
        internal static string Belgium {
            get {
                return ResourceManager.GetString("Belgium", resourceCulture);
            }
        }
        
        internal static string Spain {
            get {
                return ResourceManager.GetString("Spain", resourceCulture);
            }
        }
        
        internal static string Singapore {
            get {
                return ResourceManager.GetString("Singapore", resourceCulture);
            }
        }
        
        internal static string Malaysia {
            get {
                return ResourceManager.GetString("Malaysia", resourceCulture);
            }
        }
        
        internal static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        internal static string TryAgain {
            get {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }
        
        internal static string HGV {
            get {
                return ResourceManager.GetString("HGV", resourceCulture);
            }
        }
        
        internal static string TwentyFourSeven {
            get {
                return ResourceManager.GetString("TwentyFourSeven", resourceCulture);
            }
        }
        
        internal static string AdBlue {
            get {
                return ResourceManager.GetString("AdBlue", resourceCulture);
            }
        }
        
        internal static string GasOil {
            get {
                return ResourceManager.GetString("GasOil", resourceCulture);
            }
        }
        
        internal static string Shop {
            get {
                return ResourceManager.GetString("Shop", resourceCulture);
            }
        }
        
        internal static string Bunker {
            get {
                return ResourceManager.GetString("Bunker", resourceCulture);
            }
        }
        
        internal static string NonBunker {
            get {
                return ResourceManager.GetString("NonBunker", resourceCulture);
            }
        }
        
        internal static string NotNow {
            get {
                return ResourceManager.GetString("NotNow", resourceCulture);
            }
        }
        
        internal static string HaveYouEnjoyedUsing {
            get {
                return ResourceManager.GetString("HaveYouEnjoyedUsing", resourceCulture);
            }
        }
        
        internal static string RateApp {
            get {
                return ResourceManager.GetString("RateApp", resourceCulture);
            }
        }
        
        internal static string ThankYou {
            get {
                return ResourceManager.GetString("ThankYou", resourceCulture);
            }
        }
        
        internal static string WeTakeFeedbackSeriously {
            get {
                return ResourceManager.GetString("WeTakeFeedbackSeriously", resourceCulture);
            }
        }
        
        internal static string WriteYourComment {
            get {
                return ResourceManager.GetString("WriteYourComment", resourceCulture);
            }
        }
        
        internal static string SorryToHear {
            get {
                return ResourceManager.GetString("SorryToHear", resourceCulture);
            }
        }
        
        internal static string HowCanWeImprove {
            get {
                return ResourceManager.GetString("HowCanWeImprove", resourceCulture);
            }
        }
        
        internal static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        internal static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        internal static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        internal static string PrivacyPolicyURL {
            get {
                return ResourceManager.GetString("PrivacyPolicyURL", resourceCulture);
            }
        }
        
        internal static string ReportProblem {
            get {
                return ResourceManager.GetString("ReportProblem", resourceCulture);
            }
        }
        
        internal static string SubmitComment {
            get {
                return ResourceManager.GetString("SubmitComment", resourceCulture);
            }
        }
        
        internal static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        internal static string ProblemButtonTitle {
            get {
                return ResourceManager.GetString("ProblemButtonTitle", resourceCulture);
            }
        }
        
        internal static string EnterComment {
            get {
                return ResourceManager.GetString("EnterComment", resourceCulture);
            }
        }
    }
}
