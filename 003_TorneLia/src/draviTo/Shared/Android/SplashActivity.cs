/*
 * Shows a full-screen splash screen with a title and a version label, and sets up the app-wide
 * configuration. After a delay on resume, it opens MainActivity directly if the default
 * configuration code is null or empty. Otherwise it asks NetworkSelectionController to refresh
 * that configuration. The controller reports back through the observer methods: a non-null config
 * opens MainActivity, while a null config or an error shows a retry dialog.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using draviTo;
using Android.Content;
using TorneLia.Android;

namespace draviTo.Shared.Android
{
	[Activity(Label = "e-route", MainLauncher = true, Icon = "@mipmap/icon", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashActivity : Activity, INetworkSelectionObservor
	{
		protected NetworkSelectionController networkController;
		Handler mSplashHandler;

		protected override void OnCreate(Bundle savedInstanceState)
		{ 
			base.OnCreate(savedInstanceState);

			RequestWindowFeature(WindowFeatures.NoTitle);
			Window.AddFlags(WindowManagerFlags.Fullscreen);

			SetContentView(Resource.Layout.SplashLayout);

			var splashParent = FindViewById(Resource.Id.splash_parent);
			splashParent.Visibility = ViewStates.Visible;

			var titleLabel = (TextView)FindViewById(Resource.Id.stationTitleLabel);
			titleLabel.Text = new SplashController().StationFinderTxt;

			var versionLabel = (TextView)FindViewById(Resource.Id.versionLabel);
			var versionInfo = this.PackageManager.GetPackageInfo(this.PackageName, 0);
			// For example, version name "1.4" with version code 12 gives "v1.4.12".
			versionLabel.Text = string.Format("v{0}.{1}", versionInfo.VersionName, versionInfo.VersionCode);

			// This replaces App.Configuration on every create. The resume callback and
			// AttemptConfigGet read the default code and search region from it.
			App.Configuration = new AppConfiguration();
		}

		protected override void OnResume()
		{
			base.OnResume();

			int splashTimeSeconds = 2;
			// The callback runs after a two-second delay from every resume; OnPause drops one
			// that has not run yet, so only one navigation or fetch is ever scheduled.
			mSplashHandler = new Handler();
			mSplashHandler.PostDelayed(() => RunOnUiThread(() => {
				var defaultConfigurationCode = App.Configuration.GetConfigDefaultUrlCode;
				if (string.IsNullOrEmpty(defaultConfigurationCode))
				{
					Intent i = new Intent(this, typeof(MainActivity));
					StartActivity(i);
					Finish();
				}
				else
				{
					AttemptConfigGet();
				}
			}), splashTimeSeconds * 1000);
		}

		protected override void OnPause()
		{
			base.OnPause();
			mSplashHandler.RemoveCallbacksAndMessages(null);
		}

		void AttemptConfigGet()
		{
			var defaultConfigurationCode = App.Configuration.GetConfigDefaultUrlCode;
			// A new controller is built on each attempt, including every retry from the error
			// dialog. This activity is passed to it as the observer that receives the result.
			networkController = new NetworkSelectionController(new PreferenceStore(this), this);

			networkController.RefreshDefaultConfig(defaultConfigurationCode, App.Configuration.GoogleSearchRegion);
		}

		public void SetMapsToCountrySelection(string code)
		{
		}
		public void OnGetConfigError(string message)
		{
			var alert = new AlertDialog.Builder(this).Create();
			alert.SetTitle("");
			alert.SetMessage(message);
			// With both cancel routes off, the dialog stays until its button starts another fetch.
			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.SetButton(new SplashController().TxtTryAgain, (s, ev) =>
			{
				AttemptConfigGet();
			});
			alert.Show();
		}


		public void OnGetConfigSuccess(APIConfig config)
		{
			if (config != null) {
				Intent i = new Intent(this, typeof(MainActivity));
				StartActivity(i);
				Finish();
				return;
			}

			// This is reached only when config is null, so a missing config is handled like a
			// failed request.
			OnGetConfigError(new SplashController().TxtGenericError);
		}
	}
}
