/*
 * Shows the privacy policy in a WebView with a localized title and a close button that finishes
 * the activity. On create and again on each resume, RefreshWebView builds a culture from the
 * device locale, falling back to en-GB. It sets that culture for the thread and as the default,
 * passes it to the language controller, and only then reads the title and URL. The WebView client
 * loads only the policy URL itself inside the view.
 */
using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using draviTo.Controllers;
using Android.Views;
using System.Globalization;
using System.Threading;
using draviTo.Shared;
using draviTo.Shared.Android;

namespace draviTo.Shared.Android
{
    [Activity(Label = "PrivacyPolicyActivity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class PrivacyPolicyActivity : Activity, View.IOnClickListener, ILanguageSelectObservor
    {
        private ImageButton mCloseButton;
        private WebView mWebView;
        private TextView mTitleBar;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.WebViewActivityLayout);

            mWebView = FindViewById<WebView>(Resource.Id.webViewContent);
            mTitleBar = FindViewById<TextView>(Resource.Id.titleBar);
            RefreshWebView();

            mCloseButton = FindViewById<ImageButton>(Resource.Id.close_button);
            mCloseButton.SetOnClickListener(this);
        }

        private void RefreshWebView()
        {
            // Language and country joined by a dash, for example "pt-BR".
            var currentLanguage = Resources.Configuration.Locale.Language + "-" + Resources.Configuration.Locale.Country;



            CultureInfo cultureInfo;
            // Any name that CultureInfo rejects falls back to en-GB.
            try
            {
                cultureInfo = new CultureInfo(currentLanguage);
            }
            catch
            {
                currentLanguage = "en-GB";
                cultureInfo = new CultureInfo(currentLanguage);
            }

            // Set on this thread and as the default for new threads before the controllers are
            // created.
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;

            var languageController = new LanguageSelectController(this, string.Empty, new PreferenceStore(this));
            languageController.SetLanguage(currentLanguage);


            var controller = new draviTo.Controllers.PrivacyPolicyController();

            if (mWebView != null && mTitleBar != null)
            {
                var title = controller.TxtPrivacyPolicy();
                var url = controller.GetUrl(App.Configuration);
                var privacyWebViewClient = new PrivacyWebViewClient(url);
                mWebView.SetWebViewClient(privacyWebViewClient);
                mWebView.LoadUrl(url);
                mTitleBar.Text = title;

            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs again on resume so a locale change made while away shows up; on first start
            // this repeats the load from OnCreate.
            RefreshWebView();
        }

        public void OnClick(View v)
        {
            Finish();
        }

        public void OnLanguageSet(bool goDirectlyToSearch)
        {

        }
    }


    public class PrivacyWebViewClient : WebViewClient
    {
        private string mUrl;

        public PrivacyWebViewClient(string url)
        {
            mUrl = url;
        }

        /// <summary>
        /// Returning true stops the WebView from loading the URL, and nothing else handles it. So
        /// only the policy URL loads, and a tapped link to anywhere else is ignored.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return (mUrl != url);
        }
    }
}
