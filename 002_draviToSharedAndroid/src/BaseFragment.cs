/*
 * Base fragment that gives derived screens a bottom toolbar, a Lottie loading overlay, a traffic
 * indicator and an analytics controller. OnCreate builds the analytics controller from the
 * fragment's context. A subclass passes its inflated view to OnCreateToolbar, which looks up the
 * buttons, sets their texts from a tab controller and routes their clicks to OnClick. OnClick
 * forwards each click to the hosting activity through IMenuObservor. RefreshToolbar runs at
 * toolbar creation and on every resume, resizing some labels for certain languages on devices
 * older than Android 8.0. Clicks need the host to implement IMenuObservor, and alerts need it to
 * be a BaseMainActivity.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Timers;

namespace draviTo.Shared.Android
{
    public class BaseFragment : Fragment, View.IOnClickListener
    {

        protected FrameLayout mLoader;
        protected FrameLayout mTrafficIndicator;
        protected Button mBtnSearch;
        protected Button mBtnSettings;
        protected Button mBtnTraffic;
        protected Button mBtnPrivacy;
        /// <summary>
        /// Background colours for the traffic indicator: green when enabled, red when disabled.
        /// </summary>
        private global::Android.Graphics.Color mEnableColor = global::Android.Graphics.Color.Green;
        private global::Android.Graphics.Color mDisableColor = global::Android.Graphics.Color.Red;
        protected AnalyticsController mAnalyticsController;
        protected FrameLayout mSplashFragment;
        private AnimationHelper mAnimationHelper;
        protected View mMainContent;
        DraviToTabController mController = null;

        private Timer mTimer = null;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Context is available from OnCreate, so analytics is ready before any view is
            // created.
            mAnalyticsController = new AnalyticsController(new AnalyticsManager(Context));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }


        protected void OnReady()
        {
        }

        private void ShowMainContent()
        {
            mSplashFragment.Visibility = ViewStates.Gone;
            mMainContent.Visibility = ViewStates.Visible;
        }

        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            // System.Timers events arrive on a pool thread, so the view change is marshalled to
            // the UI thread.
            Activity.RunOnUiThread(() =>
            {
                mTimer = null;

                ShowMainContent();
            });
        }

        protected void OnCreateToolbar(View fragmentView, bool mapScreen)
        {
            // If the view has no bottom toolbar, nothing is set and every toolbar field stays
            // null. ShowLoader and RefreshToolbar tolerate that.
            if (fragmentView.FindViewById(Resource.Id.bottomToolbar) != null)
            {
                mController = new DraviToTabController();

                // The loader is looked up in the whole fragment view, while the buttons are looked
                // up inside the toolbar.
                mLoader = (FrameLayout)fragmentView.FindViewById(Resource.Id.progressSpinner);
                var toolbar = (FrameLayout)fragmentView.FindViewById(Resource.Id.bottomToolbar);
                mBtnSearch = (Button)toolbar.FindViewById(Resource.Id.toolbar_button_search);
                mBtnSearch.Text = mController.TxtSearch;

                mBtnSettings = (Button)toolbar.FindViewById(Resource.Id.toolbar_button_settings);
                mBtnSettings.Text = mController.TxtSettings;

                mBtnTraffic = (Button)toolbar.FindViewById(Resource.Id.toolbar_button_traffic);
                mBtnTraffic.Text = mController.TxtShowTraffic;

                mBtnPrivacy = (Button)toolbar.FindViewById(Resource.Id.toolbar_button_privacy);
                mBtnPrivacy.Text = mController.TxtPrivacyPolicy;

                // Runs after the controller texts are assigned, so its German override replaces
                // the privacy text just set.
                RefreshToolbar();

                mTrafficIndicator = (FrameLayout)toolbar.FindViewById(Resource.Id.traffic_indicator);
                // Traffic is usable only on the map screen; elsewhere the button is disabled and
                // drawn half transparent. Its click listener is still registered, but OnClick has
                // no branch for it.
                mBtnTraffic.Enabled = mapScreen;

                if (!mBtnTraffic.Enabled)
                {
                    mBtnTraffic.Alpha = 0.5f;
                }

                mBtnSearch.SetOnClickListener(this);
                mBtnSettings.SetOnClickListener(this);
                mBtnTraffic.SetOnClickListener(this);
                mBtnPrivacy.SetOnClickListener(this);
            }
        }

        private void RefreshToolbar()
        {
            // Skips fragments whose layout had no toolbar.
            if (mBtnSearch != null && mBtnPrivacy != null)
            {
                // Applies only before Android 8.0. On newer versions the labels keep their
                // controller text and default size.
                if (global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.O)
                {
                    var currLanguage = Java.Util.Locale.Default.Language;
                    // Matches by substring of the language code. For example, "pt" shrinks both
                    // privacy and settings to 10 sp, while "fr" shrinks only privacy.
                    if (currLanguage.Contains("pt") || currLanguage.Contains("fr") || currLanguage.Contains("it") || currLanguage.Contains("sv"))
                    {
                        mBtnPrivacy.TextSize = 10;
                        if (currLanguage.Contains("pt"))
                        {
                            mBtnSettings.TextSize = 10;
                        }

                    }
                    if (currLanguage.Contains("de"))
                    {
                        // German gets a fixed hyphenated two-line label at 10 sp. Any other
                        // language gets the controller text back, which undoes the German text
                        // after a language change between resumes.
                        mBtnPrivacy.Text = "Datenschutz-\nerklärung";
                        mBtnPrivacy.TextSize = 10;
                    }
                    else if (mController != null)
                    {
                        mBtnPrivacy.Text = mController.TxtPrivacyPolicy;
                    }
                }
            }
        }

        public void ShowLoader(bool loading)
        {
            if (mLoader != null)
            {
                // The Lottie view is configured on every call, with its images read from the
                // "images" assets folder.
                var loaderAnimation = (Com.Airbnb.Lottie.LottieAnimationView)mLoader.FindViewById(Resource.Id.common_loader);
                loaderAnimation.ImageAssetsFolder = "images";
                loaderAnimation.Loop(true);
                // Clickable, so taps on the visible overlay are consumed instead of reaching the
                // views beneath it.
                mLoader.Clickable = true;
                mLoader.Visibility = loading ? ViewStates.Visible : ViewStates.Gone;

                // Playback follows visibility: the animation plays while shown and is cancelled
                // when hidden.
                if (loading)
                {
                    loaderAnimation.PlayAnimation();
                }
                else
                {
                    loaderAnimation.CancelAnimation();
                }
            }
        }

        protected void SetTrafficIndicator(bool enable)
        {
            mTrafficIndicator.SetBackgroundColor(enable ? mEnableColor : mDisableColor);
        }

        protected void ShowAlert(string message)
        {
            ((BaseMainActivity)Activity).ShowAlert(message);
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshToolbar();
        }

        /// <summary>
        /// Buttons are matched by reference, and no branch exists for the traffic button; the
        /// method is virtual so subclasses can add handling. The cast throws InvalidCastException
        /// if the activity does not implement IMenuObservor.
        /// </summary>
        public virtual void OnClick(View v)
        {
            IMenuObservor observor = (IMenuObservor)Activity;
            if (v == mBtnSearch)
            {
                observor.OnShowSearch();
            }
            if (v == mBtnSettings)
            {
                observor.OnShowSettings();
            }
            if (v == mBtnPrivacy)
            {
                observor.OnShowPrivacy();
            }
        }
    }
}
