/*
 * Shows the language list and a back button, passing a tapped language to its
 * LanguageSelectController after moving the check mark to it. The controller is supplied only
 * through NewInstance, so a fragment rebuilt by the system without it asks the activity to reload
 * instead of drawing the list. Back taps go to the activity's BackButtonSelected, and the activity
 * supplies the shared loader view before showing the fragment.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace draviTo.Shared.Android
{
    public class LanguageFragment : BaseFragment, AdapterView.IOnItemClickListener
    {
        LanguageSelectController mLanguageController;
        IBackButtonObservor mBackObservor;
        LanguageAdapter mAdapter;
        public LanguageFragment()
        {

        }
        public static LanguageFragment NewInstance(LanguageSelectController controller)
        {
            LanguageFragment frag = new LanguageFragment();
            frag.Construct(controller);
            return frag;
        }

        /// <summary>
        /// The controller is set after construction, since fragments need a parameterless
        /// constructor.
        /// </summary>
        public void Construct(LanguageSelectController controller)
        {
            mLanguageController = controller;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mAnalyticsController = new AnalyticsController(new AnalyticsManager(Context));
            // The hosting activity must be a BaseMainActivity, or this cast throws.
            mBackObservor = (BaseMainActivity)Activity;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Without a controller the activity restarts and an empty placeholder view is
            // returned.
            if (mLanguageController == null)
            {
                ((BaseMainActivity)Activity).ReloadActivity();
                return new View(Context);
            }
            View v = inflater.Inflate(Resource.Layout.Languages, container, false);
            InitNavigationBar(v);
            ListView list = (ListView)v.FindViewById(Resource.Id.languageListView);
            list.OnItemClickListener = this;
            TextView subheading = (TextView)v.FindViewById(Resource.Id.language_subheading);
            subheading.Text = mLanguageController.TxtSubheading;
            TextView titleBar = (TextView)v.FindViewById(Resource.Id.titleBar);
            titleBar.Text = mLanguageController.TxtHeading;
            mAdapter = new LanguageAdapter(Context, Resource.Layout.language_list_item, mLanguageController.Languages, mLanguageController.GetSelectedLanguageCode());
            list.Adapter = mAdapter;
            mSplashFragment = (FrameLayout)v.FindViewById(Resource.Id.splash_parent);
            mMainContent = (LinearLayout)v.FindViewById(Resource.Id.mainContent);
            return v;
        }

        /// <summary>
        /// Keeps the shared loader view and starts with it hidden.
        /// </summary>
        public void SetLoaderView(FrameLayout loaderView)
        {
            mLoader = loaderView;
            ShowLoader(false);
        }

        /// <summary>
        /// SetLoaderView must have run first, as mLoader is used without a null check.
        /// </summary>
        public void SetLoader(bool loading)
        {
            mLoader.Visibility = loading ? ViewStates.Visible : ViewStates.Gone;
            ShowLoader(loading);
        }

        void InitNavigationBar(View v)
        {
            Button backButton = (Button)v.FindViewById(Resource.Id.backButton);
            LinearLayout backContainer = (LinearLayout)v.FindViewById(Resource.Id.backContainer);

            // Back is offered only when the controller would skip the intro, and its container
            // takes the same visibility.
            backButton.Visibility = mLanguageController.ShouldSkipIntro() ? ViewStates.Visible : ViewStates.Invisible;
            backContainer.Visibility = backButton.Visibility;

            DraviToTabController tabController = new DraviToTabController();
            backButton.Text = tabController.TxtBack;
            backButton.SetOnClickListener(this);
        }

        public override void OnClick(View v)
        {
            try
            {
                // Any exception from navigation is swallowed.
                mBackObservor.BackButtonSelected(this);
            }
            catch (Exception ex) { }
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            // position indexes the controller's list, the same list the adapter shows.
            LanguageSelection selectedLanguage = mLanguageController.Languages[position];
            mAdapter.RefreshList(selectedLanguage.CountryCode);
            mLanguageController.OnLanguageSelected(selectedLanguage);
        }
        public override void OnResume()
        {
            base.OnResume();
            mAnalyticsController.OnLanguageShown();
            // A recreated fragment has no controller or list; the activity is restarting.
            if (mLanguageController == null) return;
            // Each resume resyncs the check mark with the stored language before signalling
            // readiness through OnReady.
            mAdapter.RefreshList(mLanguageController.GetSelectedLanguageCode());
            OnReady();
        }
    }
}
