/*
 * Hosts a single fragment container and moves the user between a language list, a network choice,
 * a search form and a station map, acting as the observer that each fragment and controller calls
 * back into. showFragment swaps the visible fragment and records it in mScreen, which
 * OnBackPressed and BackButtonSelected read to choose where back leads. Config results from the
 * network controller decide whether search is created, refreshed or shown again, and a search
 * result opens the station map. Location fixes are kept in mLocation, written to preferences and
 * handed to the search fragment when it is shown. The language fragment is made in OnCreate, the
 * network controller and fused managers in OnResume, so later callbacks rely on both having run.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Locations;
using Android.Content.PM;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Gms.Maps.Model;
using System.Linq;
using Android.Content.Res;

namespace draviTo.Shared.Android
{
    /// <summary>
    /// Static holder for the app-wide configuration; it must be assigned before
    /// BaseMainActivity.OnCreate, which can read GetConfigDefaultUrlCode from it without a null
    /// check.
    /// </summary>
    public class App
    {
        public static IAppConfiguration Configuration;
    }

    [Activity(Label = "BaseMainActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class BaseMainActivity : FragmentActivity, ILanguageSelectObservor, INetworkSelectionObservor, IBackButtonObservor, ISearchObservor, IMenuObservor, ILocationListener
    {
        public bool isInitialScreen = true;
        public string CurrentMapInfo = "";

        LanguageFragment mLanguageFragment;
        NetworkFragment mMapFragment;
        StationMapFragment mStationMapFragment;
        SearchFragment mSearchFragment;
        LocationManager mLocationManager;
        /// <summary>
        /// Providers matching coarse criteria, set only by InitializeLocationManager; it stays null
        /// when OnCreate returns early on a restore, and OnResume then registers no LocationManager
        /// updates.
        /// </summary>
        string[] mLocationProviders;
        /// <summary>
        /// Created anew in every OnResume, so OnLanguageSet and OnNetworkFragmentReady rely on a
        /// resume having run first.
        /// </summary>
        NetworkSelectionController mNetworkController;
        FusedLocationManager mFusedLocationManager;
        /// <summary>
        /// A second fused manager, also rebuilt on each resume and stopped in OnPause; the
        /// permission callback does not use this one.
        /// </summary>
        FusedLocationManager mSecondFusedLocationManager;
        PreferenceStore mPrefs;

        /// <summary>
        /// Last fix from OnLocationChanged; null until the first one arrives.
        /// </summary>
        Location mLocation;

        /// <summary>
        /// Which screen showFragment last showed; BackButtonSelected reads it to choose the
        /// previous screen.
        /// </summary>
        Screen mScreen;

        protected bool shouldShowOnBoarding
        {
            get
            {
                if (mPrefs != null) return false;
                return false;
            }
            // Writes the flag under "ShouldShowOnBoarding" and saves at once; before OnCreate has
            // made mPrefs it does nothing.
            set
            {
                if (mPrefs != null)
                {
                    mPrefs.SetValue(value, "ShouldShowOnBoarding");
                    mPrefs.Save();
                }
            }
        }
        

        void ShowOnBoarding()
        {
            Intent intent = new Intent(this, typeof(OnBoardingActivity));
            StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Window features can only be requested before content is set, so HideToolBar must run
            // before SetContentView.
            HideToolBar();
            SetContentView(Resource.Layout.Main);

            // One preference store is shared by every controller and fragment made here, so it
            // must exist before the fragments below.
            mPrefs = new PreferenceStore(this);

            // Check that the activity is using the layout version with
            // the fragment_container FrameLayout
            if (FindViewById(Resource.Id.fragment_container) != null)
            {
                // However, if we're being restored from a previous state,
                // then we don't need to do anything and should return or else
                // we could end up with overlapping fragments.
                if (savedInstanceState != null)
                {
                    return;
                }
                
                //Create & Show the frags


                LanguageSelectController languageController = new LanguageSelectController(this, string.Empty, mPrefs);
                mLanguageFragment = LanguageFragment.NewInstance(languageController);
                mLanguageFragment.SetLoaderView((FrameLayout)FindViewById(Resource.Id.progressSpinnerMaster));

                // The language list is skipped when the controller says so or a default URL code
                // is configured; search then opens with refreshConfig true, marking its settings
                // as needing an update.
                if (languageController.ShouldSkipIntro() || !string.IsNullOrEmpty(App.Configuration.GetConfigDefaultUrlCode))
                {
                    CreateAndDisplaySearch(true);
                }
                else
                {
                    // On a fresh start the container is empty, so the language fragment is added
                    // rather than replaced.
                    showFragment(mLanguageFragment, false);
                }

                // Reached only on a fresh start, since a restore returns earlier.
                InitializeLocationManager();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Listeners are removed here because OnResume registers them again on each resume.
            if (mLocationManager != null) mLocationManager.RemoveUpdates(this);
            if (mFusedLocationManager != null) mFusedLocationManager.StopRequestingLocationUpdates();
            if (mSecondFusedLocationManager != null) mSecondFusedLocationManager.StopRequestingLocationUpdates();
        }

        public void ClearSearchFragment() {
            if (mSearchFragment != null) {
                mSearchFragment.TextFieldsNeedsClearing = true;
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Only the fine-location request is handled; if any entry in grantResults is Granted,
            // the current fused manager sets up its request again.
            if (requestCode == FusedLocationManager.PERMISSIONS_REQUEST_FINE_LOCATION)
            {
                if (grantResults.Contains(Permission.Granted))
                {
                    // Permission granted
                    mFusedLocationManager.SetupRequest().ContinueWith(task => {
                    });
                }
            }
        }

        public void OnLanguageSet(bool goDirectlyToSearch)
        {
            // With goDirectlyToSearch the network is picked at once and the language loader shown,
            // which OnGetConfigSuccess or OnGetConfigError hide again; otherwise the network
            // choice screen replaces the language list.
            if (goDirectlyToSearch)
            {
                mNetworkController.SelectNetwork(true);
                mLanguageFragment.SetLoader(true);
                ClearSearchFragment();
            }
            else
            {
                mMapFragment = NetworkFragment.NewInstance(this, this, mPrefs);
                mMapFragment.SetLoaderView((FrameLayout)FindViewById(Resource.Id.progressSpinnerMaster));
                showFragment(mMapFragment, true);
            }

        }

        /// <summary>
        /// Called from NetworkFragment.OnResume once its views exist; with config choices the two
        /// buttons take their images and titles from them, otherwise the defaults set in
        /// OnCreateView stay.
        /// </summary>
        public void OnNetworkFragmentReady()
        {
            mNetworkController.OnReady();
            if (App.Configuration.GetConfigChoices != null)
            {
                var config = App.Configuration.GetConfigChoices;
                mMapFragment.SetImages(config.PrimaryChoiceCode, config.SecondaryChoiceCode);
                mMapFragment.SetTitles(config.PrimaryChoiceTitle, config.SecondaryChoiceTitle);
            }
        }

        public override void OnBackPressed()
        {
            // Any exception thrown while navigating is caught and dropped, so that press then has
            // no effect.
            try
            {
                // With neither later screen ever created the base activity handles back; with only
                // the network fragment created, back returns to the language list.
                if (mSearchFragment == null && mMapFragment == null)
                {
                    base.OnBackPressed();
                }
                else if (mSearchFragment == null && mMapFragment != null)
                {
                    showFragment(mLanguageFragment, true);
                }
                else
                {
                    // Otherwise the current screen decides; on the search screen
                    // BackButtonSelected returns false and the press goes to the base activity.
                    global::Android.Support.V4.App.Fragment current = SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
                    bool handled = BackButtonSelected(current);
                    if (!handled)
                    {
                        base.OnBackPressed();
                    }
                }
            }
            catch { }
        }

        public void OnGetConfigError(string message)
        {
            // Whichever loader may be showing is hidden before the message appears.
            if (mMapFragment != null) mMapFragment.ShowLoader(false);
            if (mLanguageFragment != null) mLanguageFragment.SetLoader(false);
            ShowAlert(message);
        }

        /// <summary>
        /// Shows a dialog with an empty title and an Ok button that only closes it.
        /// </summary>
        public void ShowAlert(string message)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("");
            builder.SetMessage(message);
            builder.SetPositiveButton("Ok", ((sender, e) => { }));
            AlertDialog alert = builder.Create();
            alert.Show();
        }

        public void OnGetConfigSuccess(APIConfig config)
        {
            // A first success creates the search screen; later ones refresh its drop-downs when it
            // is visible or show it again when not. The loaders on the network and language
            // screens are hidden afterwards.
            if (mSearchFragment == null)
            {
                CreateAndDisplaySearch(false);
            }
            else if (mSearchFragment != null)
            {
                if (mSearchFragment.IsVisible)
                {
                    mSearchFragment.RefreshDropDowns();
                    mSearchFragment.ShowLoader(false);
                } 
                else {
                    OnShowSearch();
                }
            } else {
                OnShowSearch();
            }
            if (mMapFragment != null) mMapFragment.ShowLoader(false);
            if (mLanguageFragment != null) mLanguageFragment.ShowLoader(false);
        }

        public void SetMapsToCountrySelection(string code)
        {
            // An empty or null code is ignored, and with config choices present the images are
            // left to OnNetworkFragmentReady; mMapFragment must exist here.
            if(!string.IsNullOrEmpty(code)){
                if (App.Configuration.GetConfigChoices == null)
                {
                    mMapFragment.SetImages(code);
                }
            }
        }

        /// <summary>
        /// Builds a new search fragment each time, dropping any earlier one, and passes the last
        /// known location before showing it.
        /// </summary>
        private void CreateAndDisplaySearch(bool refreshConfig)
        {
            mSearchFragment = SearchFragment.NewInstance(mPrefs, this, this);
            mSearchFragment.SettingsNeedUpdating = refreshConfig;
            if (mLocation != null) mSearchFragment.LocationProvided(mLocation);
            showFragment(mSearchFragment, true);
        }

        private void CreateAndDisplayStationMap(List<SearchMarker> markers, LatLong[] route, LatLong location)
        {
            // The station map fragment is built once and afterwards only refreshed with new
            // markers; the route is drawn and the search loader hidden on every call.
            if (mStationMapFragment == null)
            {
                mStationMapFragment = StationMapFragment.NewInstance(markers, mPrefs);
            }
            else
            {
                mStationMapFragment.RefreshFragment(markers);
            }
            mStationMapFragment.DrawRoute(route);
            showFragment(mStationMapFragment, true);
            if (location != null)
            {
                // The search's LatLong is turned into the Maps LatLng the fragment takes.
                mStationMapFragment.AddLocationMarker(new LatLng(location.Latitude, location.Longitude));
            }
            if (mSearchFragment != null)
            {
                mSearchFragment.ShowLoader(false);
            }
        }

        public void ReloadActivity()
        {
            // Builds a name such as "fr-FR" from the device locale's language "fr" and country
            // "FR"; if CultureInfo rejects it, "en-GB" is used instead.
            string locale = Resources.Configuration.Locale.Language + "-" + Resources.Configuration.Locale.Country;
            CultureInfo lang;
            try
            {
                lang = new CultureInfo(locale);
            }
            catch
            {
                locale = "en-GB";
                lang = new CultureInfo(locale);
            }
            // Both the current thread and threads made later use the chosen culture before the
            // language is stored.
            System.Threading.Thread.CurrentThread.CurrentCulture = lang;
            CultureInfo.DefaultThreadCurrentCulture = lang;
            LanguageSelectController controller = new LanguageSelectController(this, string.Empty, new PreferenceStore(this));
            controller.SetLanguage(locale);
            // Restarting with the same intent runs OnCreate again with no saved state, so every
            // fragment is rebuilt.
            var intent = this.Intent;
            this.Finish();
            StartActivity(intent);
        }

        protected override void OnResume()
        {
            // A new fused manager is made on every resume; the permission callback uses this
            // instance. The one before is stopped first, in case that callback started it while
            // the activity was paused.
            if (mFusedLocationManager != null) mFusedLocationManager.StopRequestingLocationUpdates();
            mFusedLocationManager = new FusedLocationManager(this);
            mFusedLocationManager.SetupAsync().ContinueWith(t =>
            {

            });

            // Rebuilt on every resume with the shared preference store and this activity as
            // observer.
            mNetworkController = new NetworkSelectionController(mPrefs, this);

            if (mLocationProviders != null)
            {
                foreach (string provider in mLocationProviders)
                {
                    // Network and passive providers may be missing on a device, and GPS too, or
                    // location may not be allowed yet; each failure is ignored.
                    try
                    {
                        mLocationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 0, 0, this);
                        mLocationManager.RequestLocationUpdates(LocationManager.PassiveProvider, 0, 0, this);
                    }
                    catch { }

                    try
                    {
                        mLocationManager.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
                    }
                    catch { }
                }
            }

            if (shouldShowOnBoarding)
            {
                ShowOnBoarding();
                shouldShowOnBoarding = false;
            }

            // The second manager's setup task is started without waiting on it.
            mSecondFusedLocationManager = new FusedLocationManager(this);
            mSecondFusedLocationManager.SetupAsync();

            base.OnResume();
        }

        private void InitializeLocationManager()
        {
            // Asks the system location service for enabled providers meeting coarse accuracy; an
            // empty result leaves OnResume with nothing to loop over.
            mLocationManager = (LocationManager)GetSystemService(Context.LocationService);
            Criteria acuteCriteria = new Criteria { Accuracy = Accuracy.Coarse };
            IList<string> acceptableLocationProviders = mLocationManager.GetProviders(acuteCriteria, true);
            mLocationProviders = acceptableLocationProviders.ToArray();
        }

        /// <summary>
        /// Commits a replace or add into fragment_container, ignoring a failed commit. mScreen is
        /// then set by reference equality with the stored fragments, any other fragment counting as
        /// Map, even when the container is absent or the commit failed.
        /// </summary>
        private void showFragment(global::Android.Support.V4.App.Fragment fragment, bool replace)
        {
            // Check that the activity is using the layout version with
            // the fragment_container FrameLayout
            if (FindViewById(Resource.Id.fragment_container) != null)
            {
                try
                {
                    int container = Resource.Id.fragment_container;
                    global::Android.Support.V4.App.FragmentTransaction trans = SupportFragmentManager.BeginTransaction();

                    if (replace)
                    {
                        trans.Replace(container, fragment).Commit();
                    }
                    else
                    {
                        trans.Add(container, fragment).Commit();
                    }
                }
                catch { }
            }

            //Set the current screen
            mScreen = fragment == mLanguageFragment ? Screen.Language : fragment == mMapFragment ? Screen.Network : fragment == mSearchFragment ? Screen.Search : Screen.Map;
        }

        void HideToolBar()
        {
            RequestWindowFeature(WindowFeatures.NoTitle); //Hide Title Bar
            Window.AddFlags(WindowManagerFlags.Fullscreen); //Show Fullscreen
        }

        /// <summary>
        /// Map and Language both lead to search; Network leads to the language list without config
        /// choices and to search with them. Search is not handled and returns false. Fragment back
        /// buttons also call this directly and ignore the result.
        /// </summary>
        public bool BackButtonSelected(global::Android.Support.V4.App.Fragment fragment)
        {
            bool handled = false;

            //First check the current screen
            switch (mScreen)
            {
                case Screen.Map:
                    handled = true;
                    showFragment(mSearchFragment, true);
                    break;

                case Screen.Network:
                    handled = true;
                    if (App.Configuration.GetConfigChoices == null)
                    {
                        showFragment(mLanguageFragment, true);
                    }
                    else
                    {
                        showFragment(mSearchFragment, true);
                    }
                    break;

                case Screen.Language:
                    handled = true;
                    showFragment(mSearchFragment, true);
                    break;
            }

            return handled;
        }

        public void OnSearchSuccessful(List<SearchMarker> markers, LatLong[] route, LatLong location)
        {
            CreateAndDisplayStationMap(markers, route, location);
        }

        public void OnSearchError(string message)
        {
            ShowAlert(message);
            // mSearchFragment must exist, as its loader is hidden without a null check.
            mSearchFragment.ShowLoader(false);
        }

        public void OnShowSearch()
        {
            if (mSearchFragment != null)
            {
                showFragment(mSearchFragment, true);
            }
            else 
            {
                CreateAndDisplaySearch(false);
            }
            // The location is passed on every show, so a reused fragment gets the newest fix.
            if (mLocation != null) mSearchFragment.LocationProvided(mLocation);
        }

        public void OnShowSettings()
        {
            // With config choices the network screen acts as settings and is built on first use;
            // otherwise the language list is shown, and nothing happens if it was never created.
            if (App.Configuration.GetConfigChoices != null)
            {
                if (mMapFragment == null)
                {
                    mMapFragment = NetworkFragment.NewInstance(this, this, mPrefs);
                    mMapFragment.SetLoaderView((FrameLayout)FindViewById(Resource.Id.progressSpinnerMaster));
                }
                showFragment(mMapFragment, true);
            }
            else if (mLanguageFragment != null)
            {
                showFragment(mLanguageFragment, true);
            }
        }

        public void OnLocationChanged(Location location)
        {
            //Store for use later
            mLocation = location;

            // Each fix is written as text through SetValue(double) to a new store over the same
            // preference file and applied at once.
            PreferenceStore _prefs = new PreferenceStore(this);
            _prefs.SetValue(mLocation.Latitude, SharedConstants.CurrentLocationLatitude);
            _prefs.SetValue(mLocation.Longitude, SharedConstants.CurrentLocationLongitude);
            _prefs.Save();
        }

        public void OnProviderDisabled(string provider)
        {

        }

        public void OnProviderEnabled(string provider)
        {

        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }

        public void OnNoOptionsSelectedError(SearchListType optionType)
        {
            // Ignored when no search fragment exists.
            if (mSearchFragment != null)
            {
                mSearchFragment.OnNoOptionsSelectedError(optionType);
            }
        }

        public void OnShowPrivacy()
        {
            // The privacy screen opens only once a search fragment has been created.
            if (mSearchFragment != null)
            {
                Intent intent = new Intent(this, typeof(PrivacyPolicyActivity));
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Screens tracked in mScreen; Map also stands for any fragment showFragment does not
        /// recognise.
        /// </summary>
        private enum Screen
        {
            Language, Network, Search, Map
        }
    }
}
