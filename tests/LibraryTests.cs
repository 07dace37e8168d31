/*
 * Boots the app inside the test process through AndroidHost, with the shared server roots pointed
 * at a fresh StubServer and the data at a temporary folder. The tests then call library code
 * directly and read the host's screen dump. Boot must come before any host call, and Shutdown runs
 * in a finally block afterwards, because the host and the SharedConstants roots are process-wide.
 * One test covers library pieces no screen uses. The other two, through OnBootedApp, deliver
 * server answers while a screen is already in a later state.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Host;
using Android.Support.V4.App;
using Android.Widget;
using draviTo.Shared.Android;
using draviTo.Stubs.Servers;
using Xunit;

namespace draviTo.Tests
{
    /// <summary>
    /// The shared library's calls that no screen of this app makes, and a late server answer that
    /// the console device cannot time, run on the app booted in this process.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>Boots the app on this process's host and denies the location permission.</summary>
        private static void Boot(StubServer server, string folder)
        {
            // Both roots are static, so they stay set for every later use in the process.
            SharedConstants.URLRoot = SharedConstants.GeocodeURLRoot = server.Root;
            AndroidHost.DataDir = folder;
            AndroidHost.LogHandler = null;
            AndroidHost.Boot(typeof(TorneLia.Android.MainActivity).Assembly);
            // Waits out the splash, then answers the permission dialog with Deny.
            AndroidHost.Wait(3);
            AndroidHost.PressDialogButton("Deny");
        }

        [Fact]
        public void ImagesTrackersSplashFragmentAndRefreshAnimation()
        {
            // HOME is saved so the finally block can restore it.
            var home = Environment.GetEnvironmentVariable("HOME");
            var folder = Path.Combine(Path.GetTempPath(), "dravito-library-" + Guid.NewGuid().ToString("N"));
            using (var server = StubServer.Start(0))
            {
                try
                {
                    // The assert below looks for the saved png under Documents in the temp folder,
                    // so HOME is moved there and Documents is created first.
                    Environment.SetEnvironmentVariable("HOME", folder);
                    Directory.CreateDirectory(Path.Combine(folder, "Documents"));
                    Boot(server, folder);
                    // The country list shows flagImage, which the image and animation calls draw
                    // into.
                    AndroidHost.Tap("toolbar_button_settings");

                    var flag = (ImageView)AndroidHost.FindView("flagImage");
                    // One URL the server serves and one it doesn't: only the first must succeed
                    // and leave a file.
                    var found = AndroidHost.Run(() => new ImageManager(server.Root + "/icons/shell.png", flag).downloadAsync());
                    var missing = AndroidHost.Run(() => new ImageManager(server.Root + "/nothing", flag).downloadAsync());
                    // The results are read once the host is idle, after both downloads have ended.
                    AndroidHost.WaitIdle();
                    Assert.True(found.Result);
                    Assert.False(missing.Result);
                    Assert.Single(Directory.GetFiles(Path.Combine(folder, "Documents"), "*.png"));
                    Assert.Contains("#flagImage img=bitmap 16x16", AndroidHost.Screen());

                    // Run hands back the lambda's value, here the helper built on the host.
                    var animation = AndroidHost.Run(() => new AnimationHelper(flag, AndroidHost.TopActivity));
                    AndroidHost.Run(() => animation.StartAnimation());
                    // The dump shows the frame count and whether the animation is running.
                    Assert.Contains("#flagImage img=animation (79 frames, running)", AndroidHost.Screen());
                    AndroidHost.Run(() => animation.StopAnimation());
                    Assert.Contains("#flagImage img=animation (79 frames)", AndroidHost.Screen());

                    // Trackers are cached per name: the same name gives the same instance and
                    // another name gives a different one.
                    Assert.Same(AnalyticsApp.GetTracker(AnalyticsApp.TrackerName.AppTracker), AnalyticsApp.GetTracker(AnalyticsApp.TrackerName.AppTracker));
                    Assert.NotSame(AnalyticsApp.GetTracker(AnalyticsApp.TrackerName.AppTracker), AnalyticsApp.GetTracker(AnalyticsApp.TrackerName.GlobalTracker));

                    // Puts a SplashFragment into the current activity's fragment container to
                    // check that it shows its title label.
                    AndroidHost.Run(() => ((FragmentActivity)AndroidHost.TopActivity).SupportFragmentManager.BeginTransaction()
                                          .Replace(TorneLia.Android.Resource.Id.fragment_container, new SplashFragment()).Commit());
                    AndroidHost.WaitIdle();
                    Assert.Contains("#titleLabel \"v1.1.0\"", AndroidHost.Screen());
                    Assert.Empty(AndroidHost.Errors);
                }
                finally
                {
                    // Shutdown runs even when an assert fails, so a later test can boot. HOME is
                    // then restored and the folder deleted.
                    AndroidHost.Shutdown();
                    Environment.SetEnvironmentVariable("HOME", home);
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>Runs the steps on the app booted with its own server and data folder.</summary>
        private static void OnBootedApp(Action<string> steps)
        {
            // Each run gets its own folder and server, so stored state from one test can't reach
            // another.
            var folder = Path.Combine(Path.GetTempPath(), "dravito-library-" + Guid.NewGuid().ToString("N"));
            using (var server = StubServer.Start(0))
            {
                try
                {
                    Boot(server, folder);
                    steps(folder);
                    // Checked after the steps, so an error logged at any point fails the test.
                    Assert.Empty(AndroidHost.Errors);
                }
                finally
                {
                    AndroidHost.Shutdown();
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void ALateConfigurationAnswerRedrawsTheShownSearchListsOnce()
        {
            OnBootedApp(folder =>
            {
                AndroidHost.Type("locationSearchBox", "London");
                AndroidHost.Tap("btnSearch");
                // Back leaves the map behind search, so a map exists when the late answer comes.
                AndroidHost.Back();

                // The answer lands while search shows over an existing map, from a network whose
                // configuration has 6 facilities in place of 8.
                AndroidHost.Run(() =>
                {
                    // Stores another network key, then refreshes, which loads that network's
                    // configuration as the late answer.
                    var prefs = new PreferenceStore(AndroidHost.TopActivity);
                    prefs.SetValue("solrazo", SharedConstants.NetworkKey);
                    prefs.Save();
                    new NetworkSelectionController(prefs, (BaseMainActivity)AndroidHost.TopActivity).RefreshNetwork();
                });
                AndroidHost.WaitIdle();
                AndroidHost.Tap("btnFacilities");
                var rows = (LinearLayout)AndroidHost.FindView("facilitiesList");
                // Six rows, not 8 or 14 (8 plus 6), shows the list was rebuilt once from the new
                // configuration.
                Assert.Equal(6, AndroidHost.Run(() => rows.ChildCount));
            });
        }

        [Fact]
        public void ALateSearchAnswerClosesThePanelOfAStationItTakesOff()
        {
            OnBootedApp(folder =>
            {
                AndroidHost.Type("locationSearchBox", "London");
                AndroidHost.Tap("btnSearch");
                // Opens the first station's panel and then its report form.
                AndroidHost.TapMarker(1);
                AndroidHost.Tap("btnLeaveComment");
                AndroidHost.Type("edit_text", "Pump 3 is out of order");

                // Stations near Manchester arrive while a London station's report is open.
                AndroidHost.Run(() => new SearchController(new PreferenceStore(AndroidHost.TopActivity), "key")
                                      .GetStations((BaseMainActivity)AndroidHost.TopActivity, -2.2426, 53.4808, App.Configuration));
                // Coordinates go longitude first. After the Manchester stations replace the London
                // ones, submitting must fail and no report file may be written.
                AndroidHost.WaitIdle();
                Assert.False(AndroidHost.Tap("btnSubmitComment"));
                Assert.False(File.Exists(Path.Combine(folder, "firebase.json")));
            });
        }
    }
}
