using Android.App;
using Android.Content.PM;
using draviTo.Shared.Android;

namespace TorneLia.Android
{
	/// <summary>
	/// The app's main screen: the shared BaseMainActivity with its country, network, search and
	/// map screens. SplashActivity opens it once App.Configuration is set and the default
	/// configuration has loaded; it is not the launcher.
	/// </summary>
	[Activity(Label = "e-route", Icon = "@mipmap/icon", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
	public class MainActivity : BaseMainActivity
	{
	}
}
