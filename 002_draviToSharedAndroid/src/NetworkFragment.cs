/*
 * Shows two map buttons for picking a network and a back button, turning a tap into a call on its
 * own NetworkSelectionController. Without config choices the buttons only say whether the national
 * image was tapped; with them, each button maps to the primary or secondary choice's search key
 * and code. On resume it calls the activity's OnNetworkFragmentReady, which may restyle the
 * buttons through SetImages and SetTitles, so those need the views made in OnCreateView.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Linq;
using System.Collections.Generic;

namespace draviTo.Shared.Android
{
    public class NetworkFragment : BaseFragment
    {
        INetworkSelectionObservor mObservor;
        IBackButtonObservor mBackObservor;
        NetworkSelectionController mController;

        ImageButton mNationalImage;
        ImageButton mInternationalImage;

        TextView mTopTitle;
        TextView mBottomTitle;

        Button mBackButton;

        public NetworkFragment()
        {
        }

        /// <summary>
        /// The controller reports to the same observer as the fragment and uses the shared
        /// preferences.
        /// </summary>
        public void Construct(INetworkSelectionObservor observor, IBackButtonObservor backObservor, PreferenceStore prefs)
        {
            mObservor = observor;
            mController = new NetworkSelectionController(prefs, observor);
            mBackObservor = backObservor;
        }

        public static NetworkFragment NewInstance(INetworkSelectionObservor observor, IBackButtonObservor backObservor, PreferenceStore prefs)
        {
            NetworkFragment fragment = new NetworkFragment();
            fragment.Construct(observor, backObservor, prefs);
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Keeps the shared loader view and starts with it hidden.
        /// </summary>
        public void SetLoaderView(FrameLayout loaderView)
        {
            mLoader = loaderView;
            ShowLoader(false);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Without Construct having run, the activity restarts and an empty view is returned.
            if (mController == null)
            {
                ((BaseMainActivity)Activity).ReloadActivity();
                return new View(Context);
            }
            View v = inflater.Inflate(Resource.Layout.MapFragment, container, false);

            mNationalImage = (ImageButton)v.FindViewById(Resource.Id.nationalImage);
            mNationalImage.SetOnClickListener(this);
            mInternationalImage = (ImageButton)v.FindViewById(Resource.Id.internationalImage);
            // Defaults are Europe for the international button and the UK map for the national
            // one, until SetImages changes them.
            mInternationalImage.SetImageResource(Resource.Drawable.europe);
            mInternationalImage.SetOnClickListener(this);

            mNationalImage.SetImageResource(Resource.Drawable.map_uk);
            mNationalImage.SetOnClickListener(this);
           
            mBackButton = (Button)v.FindViewById(Resource.Id.backButton);
            DraviToTabController tabController = new DraviToTabController();
            LinearLayout back = (LinearLayout)v.FindViewById(Resource.Id.backContainer);
            // The back button is always shown on this screen.
            back.Visibility = ViewStates.Visible;
            mBackButton.Text = tabController.TxtBack;
            mBackButton.SetOnClickListener(this);

            mTopTitle = (TextView)v.FindViewById(Resource.Id.nationalTitle);
            mBottomTitle = (TextView)v.FindViewById(Resource.Id.internationalTitle);
            // Default titles come from the controller; SetTitles can replace them.
            mTopTitle.Text = mController.TxtNationalNetworks;
            mBottomTitle.Text = mController.TxtInternationalNetworks;
            TextView titleBar = (TextView)v.FindViewById(Resource.Id.titleBar);
            titleBar.Text = "";

            return v;
        }

        public override void OnResume()
        {
            base.OnResume();
            ((BaseMainActivity)Activity).OnNetworkFragmentReady();
            mAnalyticsController.OnNetworkShown();
        }

        public override void OnClick(View v)
        {
            base.OnClick(v);

            if (v == mInternationalImage || v == mNationalImage)
            {
                // The loader stays up until the activity's config callbacks hide it.
                ShowLoader(true);
                if (App.Configuration.GetConfigChoices != null)
                {
                    // International takes the secondary choice and national the primary, for both
                    // key and code.
                    var key = v == mInternationalImage ? App.Configuration.GetConfigChoices.SecondaryChoiceSearchKey : App.Configuration.GetConfigChoices.PrimaryChoiceSearchKey;
                    var code = v == mInternationalImage ? App.Configuration.GetConfigChoices.SecondaryChoiceCode : App.Configuration.GetConfigChoices.PrimaryChoiceCode;
                    mController.SelectNetwork(key, code);
                }
                else
                {
                    mController.SelectNetwork(v == mNationalImage);
                }
                ((BaseMainActivity)Activity).ClearSearchFragment();
            }
            else if (v == mBackButton)
            {
                mBackObservor.BackButtonSelected(this);
            }
        }

        /// <summary>
        /// Maps each code to a button and sets its image: SetImages("FR", "UK") gives France on the
        /// national button and the UK map on the international one. The international button is
        /// reset to Europe first, so without secondaryCode it shows Europe; an unlisted code leaves
        /// its button's image unchanged.
        /// </summary>
        public void SetImages(string code, string secondaryCode = null)
        {
            mInternationalImage.SetImageResource(Resource.Drawable.europe);
            Dictionary<string, ImageButton> dictionary = new Dictionary<string, ImageButton>() { { code, mNationalImage } };
            // If secondaryCode equals code, the initializer's second Add throws ArgumentException.
            if (secondaryCode != null) dictionary = new Dictionary<string, ImageButton>() { { code, mNationalImage }, { secondaryCode, mInternationalImage } };

            for (int i = 0; i < dictionary.Keys.Count; i++)
            {
                // Only the keys are walked; each key looks up its own button.
                var countryCode = dictionary.ElementAt(i).Key;
                switch (countryCode)
                {
                    case "UK":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.map_uk);
                        break;
                    case "BE":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.belgium);
                        break;
                    case "IE":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.ireland);
                        break;
                    case "DE":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.germany);
                        break;
                    case "FR":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.france);
                        break;
                    case "IT":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.italy);
                        break;
                    case "NL":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.netherland);
                        break;
                    case "PT":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.portugal);
                        break;
                    case "ES":
                        dictionary[countryCode].SetImageResource(Resource.Drawable.spain);
                        break;
                }
            }
        }

        /// <summary>
        /// Overwrites both labels that OnCreateView set from the controller.
        /// </summary>
        public void SetTitles(string topTitle, string bottomTitle)
        {
            mTopTitle.Text = topTitle;
            mBottomTitle.Text = bottomTitle;
        }
    }
}
