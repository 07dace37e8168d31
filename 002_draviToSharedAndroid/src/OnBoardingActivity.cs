/*
 * Runs a full-screen, portrait onboarding flow. A ViewPager shows text slides over a phone-frame
 * image whose screenshot, dot indicator and zoom level follow the selected page. The adapter makes
 * one page per text entry, and the last entry yields a blank page; selecting it fades the phone
 * frame and finishes the activity. Screenshot views are built on the first resume, after OnCreate
 * has wired the page handler. Zooming works by animating LinearLayout weights through a wrapper
 * that ObjectAnimator drives by property name.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Gms.Maps.Model;
using Android.Views.Animations;
using draviTo.Controllers;
using Android.Runtime;
using Android.Animation;

namespace draviTo.Shared.Android
{
    [Activity(Label = "BaseMainActivity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class OnBoardingActivity : Activity
    {
        private ViewPager mPager;
        private PagerAdapter mPagerAdapter;
        private FrameLayout mPhoneFrameView;
        private FrameLayout mAdditionalImageContainer;
        private FrameLayout mTopFrame;
        private ImageView mScreenOne;
        private ImageView[] mScreens;
        private LinearLayout mDotPagerContainer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);
            SetContentView(Resource.Layout.on_boarding_layout);
   

            mPhoneFrameView = FindViewById<FrameLayout>(Resource.Id.phoneImage);
            mTopFrame = FindViewById<FrameLayout>(Resource.Id.topFrame);
            mDotPagerContainer = FindViewById<LinearLayout>(Resource.Id.dot_pager_container);
            mPager = FindViewById<ViewPager>(Resource.Id.viewpager);

            // Five entries give five pages. The empty fifth entry becomes the blank page whose
            // selection ends the flow (case 4).
            var textCatalog = new List<String>
            {
                 "Some text part 1",
                 "Some text part 2",
                 "Some text part 3",
                 "Some text part 4",
                 ""
            };

            mPagerAdapter = new OnBoardingPagerAdapter(this, textCatalog);
            mPager.Adapter = mPagerAdapter;



            mAdditionalImageContainer = FindViewById<FrameLayout>(Resource.Id.slide_image_container);
            mScreenOne = FindViewById<ImageView>(Resource.Id.phone_screen_current);

            mPager.PageSelected += (sender, e) =>
            {
                // Screenshots exist only for pages 0–3, so on page 4 no index matches and every
                // screenshot is hidden.
                ShowImageForPosition(mPager.CurrentItem);
                switch (mPager.CurrentItem)
                {
                    // Zoom per page: 0 and 3 zoom fully in (weights 2/10), 1 fully out (2/7) and 2
                    // midway (3/6).
                    case 0:
                        SetToInitialZoom();
                        break;
                    case 1:
                        TotalZoomOutAnimation();
                        break;
                    case 2:
                        MidZoom();
                        break;
                    case 3:
                        TotalZoomInAnimation();
                        break;
                    case 4:
                        // On the blank last page, swiping is disabled and a 2-second fade to 30%
                        // alpha starts. Finish is called right away, so the activity closes while
                        // the fade runs.
                        mPager.Enabled = false;
                        var alpha = ObjectAnimator.OfFloat(mPhoneFrameView, "Alpha", 1, 0.3f);
                        alpha.SetDuration(2000);
                        alpha.Start();


                        Finish();

                        break;
                }
                // Only the dot whose child index equals the page gets the active image.
                SetDotToPosition(mPager.CurrentItem);



            };




            // Animates the weights from their layout values toward the page-0 layout.
            SetToInitialZoom();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// The first screenshot comes from the layout and the rest are created here, indexed so
        /// screen i belongs to page i. Made on the first resume only, so one set of views is in
        /// the container.
        /// </summary>
        protected void PopulateScreens()
        {
            // Each added view reuses this same LayoutParameters instance. The FrameLayout
            // container stacks its children, so visibility alone decides which screenshot shows.
            var layoutParams = mScreenOne.LayoutParameters;
            var screenIds = new int[]
            {
                Resource.Drawable.Screen2,
                Resource.Drawable.Screen3,
                Resource.Drawable.Screen4
            };


            List<ImageView> imageViews = new List<ImageView>
            {
                mScreenOne
            };

            for (var i = 0; i < screenIds.Length; i++)
            {
                var imageView = new ImageView(this);
                imageView.LayoutParameters = layoutParams;
                // Glide loads the drawable into the view asynchronously.
                Com.Bumptech.Glide.Glide.With(this)
                    .Load(screenIds[i])
                    .Into(imageView);

                mAdditionalImageContainer.AddView(imageView);
                imageViews.Add(imageView);

            }

            mScreens = imageViews.ToArray();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (mScreens == null) PopulateScreens();
        }

        protected void ShowImageForPosition(int position)
        {
            // Invisible rather than Gone, so hidden screenshots keep their space and the layout
            // does not shift.
            for (var i = 0; i < mScreens.Length; i++)
            {
                mScreens[i].Visibility = position == i ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        private void FadeIn(ImageView imageView)
        {
            Animation fadeIn = new AlphaAnimation(imageView.Alpha, 1);
            fadeIn.Interpolator = new AccelerateInterpolator();
            fadeIn.Duration = 200;
            imageView.StartAnimation(fadeIn);
        }

        private void FadeOut(ImageView imageView)
        {
            Animation fadeOut = new AlphaAnimation(imageView.Alpha, 0);
            fadeOut.Interpolator = new AccelerateInterpolator();
            fadeOut.Duration = 200;
            imageView.StartAnimation(fadeOut);
        }

        protected void SetToInitialZoom()
        {
            // The starting layout is the same as the fully zoomed-in one.
            TotalZoomInAnimation();
        }

        protected void TotalZoomInAnimation()
        {
            SetWeightAnimation(mTopFrame, 2);
            SetWeightAnimation(mPhoneFrameView, 10);
        }

        protected void TotalZoomOutAnimation()
        {
            SetWeightAnimation(mTopFrame, 2);
            SetWeightAnimation(mPhoneFrameView, 7);
        }

        protected void MidZoom()
        {
            SetWeightAnimation(mTopFrame, 3);
            SetWeightAnimation(mPhoneFrameView, 6);
        }


        /// <summary>
        /// ObjectAnimator reaches the "Weight" property through the wrapper's exported getWeight
        /// and setWeight. It animates from the view's current weight to the target over 500 ms, and
        /// each step's SetWeight relayouts the parent. Throws if v is not inside a LinearLayout.
        /// </summary>
        private void SetWeightAnimation(global::Android.Views.View v, int weight)
        {
            var wrapper = new ViewWeightAnimationWrapper(v, weight);
            var anim = ObjectAnimator.OfFloat(wrapper, "Weight", wrapper.GetWeight(), weight);
            anim.SetDuration(500);
            anim.Start();
        }

        protected void SetDotToPosition(int position)
        {
            for (var i = 0; i < mDotPagerContainer.ChildCount; i++)
            {
                var imageView = (ImageView)mDotPagerContainer.GetChildAt(i);
                imageView.SetImageResource(position == i ? Resource.Drawable.pagination_active : Resource.Drawable.pagination);
            }
        }
    }


    public class OnBoardingPagerAdapter : PagerAdapter
    {
        Context mContext;
        List<string> mTexts;

        public OnBoardingPagerAdapter()
        {
        }

        public OnBoardingPagerAdapter(Context context, List<string> textCatalog)
        {
            mContext = context;
            mTexts = textCatalog;
        }

        public override int Count => mTexts.Count;


        /// <summary>
        /// InstantiateItem returns the page view itself as the page key, so a reference comparison
        /// is enough.
        /// </summary>
        public override bool IsViewFromObject(View view, Java.Lang.Object obj)
        {
            return view == obj;
        }

        public override Java.Lang.Object InstantiateItem(global::Android.Views.View container, int position)
        {

            // The last position gets a bare view that is returned but never added to the pager, so
            // that page shows nothing.
            if (position == mTexts.Count - 1) 
            {
                return new global::Android.Views.View(mContext);    // Debería devolver null, pero el método no funciona con ViewPager y devuelve throw exception
            }
                

            var view = global::Android.Views.View.Inflate(mContext, Resource.Layout.on_board_slide, null);
            var textView = (TextView)view.FindViewById(Resource.Id.slide_text);
            var titleView = (TextView)view.FindViewById(Resource.Id.slide_title);
            // Only the first slide shows the title.
            titleView.Visibility = position == 0 ? ViewStates.Visible : ViewStates.Gone;
            textView.Text = mTexts[position];

            var textWrapper = (LinearLayout)view.FindViewById(Resource.Id.slide_text_wrapper);
            var layoutParams = (LinearLayout.LayoutParams)textWrapper.LayoutParameters;
            // Page 2 gives the text area weight 3 instead of 2; this is the same page where
            // MidZoom gives the top frame weight 3.
            if (position == 2)
            {
                layoutParams.Weight = 3;
            }
            else
            {
                layoutParams.Weight = 2;
            }
            // Reassigning the params applies the changed weight.
            textWrapper.LayoutParameters = layoutParams;

            // The container arrives as a plain View and is cast on the Java side to ViewPager so
            // the slide can be added to it.
            var viewPager = container.JavaCast<ViewPager>();
            viewPager.AddView(view);
            return view;
        }

        public override void DestroyItem(global::Android.Views.View container, int position, Java.Lang.Object view)
        {
            var viewPager = container.JavaCast<ViewPager>();
            viewPager.RemoveView((view as global::Android.Views.View));
        }
    }



    /// <summary>
    /// Exposes a view's LinearLayout weight as a Java getter/setter pair so ObjectAnimator can
    /// animate it under the name "Weight".
    /// </summary>
    public class ViewWeightAnimationWrapper : Java.Lang.Object
    {
        View View;
        float NewWeight;

        public ViewWeightAnimationWrapper(View view, float weight)
        {
            // Only children of a LinearLayout have a weight, so any other parent is rejected at
            // construction.
            if (view.LayoutParameters is LinearLayout.LayoutParams)
            {
                View = view;
                NewWeight = weight;
            }
            else
            {
                throw new Exception("The view should have LinearLayout as parent");
            }
        }

        [Java.Interop.ExportAttribute("setWeight")]
        public void SetWeight(float weight)
        {
            var layoutParams = (LinearLayout.LayoutParams)View.LayoutParameters;
            layoutParams.Weight = weight;
            // Changing the weight alone does not remeasure anything; the parent must lay out again
            // to apply it.
            View.Parent.RequestLayout();
        }

        [Java.Interop.ExportAttribute("getWeight")]
        public float GetWeight()
        {
            return ((LinearLayout.LayoutParams)View.LayoutParameters).Weight;
        }
    }
}
