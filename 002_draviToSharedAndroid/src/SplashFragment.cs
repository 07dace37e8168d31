/*
 * Inflates the splash layout and labels it with the app version read from the package manager.
 */
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using System.Timers;
using Android.Graphics;
using draviTo.Controllers;

namespace draviTo.Shared.Android
{
    public class SplashFragment : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.SplashLayout, container, false);
            var titleLabel = (TextView)rootView.FindViewById(Resource.Id.titleLabel);
            var packageInfo = Activity.PackageManager.GetPackageInfo(Activity.PackageName, 0);
            // Formats as "v", then the version code, a dot and the version name; code 12 with name
            // "1.4" gives "v12.1.4".
            titleLabel.Text = $"v{packageInfo.VersionCode}.{packageInfo.VersionName}";
            return rootView;
        }
    }
}
