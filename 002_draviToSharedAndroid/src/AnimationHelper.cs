/*
 * Drives a looping frame-by-frame refresh animation inside an ImageView, as an ILoader. The
 * constructor only stores weak references to the view and context and creates an empty
 * AnimationDrawable. StartAnimation loads the frame drawables, attaches the drawable to the view
 * and posts its start. StopAnimation stops the drawable and nulls the fields that StartAnimation
 * reads, which ends the instance's use.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using System;
using Android.Content;

namespace draviTo.Shared.Android
{
    public class AnimationHelper : ILoader
    {

        /// <summary>
        /// Weak references let the view and context be collected while this helper is still held,
        /// so every use goes through TryGetTarget.
        /// </summary>
        WeakReference<Context> mContext;
        WeakReference<ImageView> mImageView;
        AnimationDrawable mAnimation;
        /// <summary>
        /// Frame rate. Each frame lasts 1000 / 24 = 41 ms after integer division.
        /// </summary>
        const int mFPS = 24;
        public AnimationHelper(ImageView imageView, Context context)
        {
            mImageView = new WeakReference<ImageView>(imageView);
            mContext = new WeakReference<Context>(context);
            mAnimation = new AnimationDrawable();
        }

        /// <summary>
        /// Frame resource ids in play order. Their count sets the loop length: 79 frames × 41 ms ≈
        /// 3.2 s.
        /// </summary>
        private int[] Frames = new int[] {
            Resource.Drawable.autorefresh_01, Resource.Drawable.autorefresh_02, Resource.Drawable.autorefresh_03, Resource.Drawable.autorefresh_04,
            Resource.Drawable.autorefresh_05, Resource.Drawable.autorefresh_06, Resource.Drawable.autorefresh_07, Resource.Drawable.autorefresh_08,
            Resource.Drawable.autorefresh_09, Resource.Drawable.autorefresh_10, Resource.Drawable.autorefresh_11, Resource.Drawable.autorefresh_12,
            Resource.Drawable.autorefresh_13, Resource.Drawable.autorefresh_14, Resource.Drawable.autorefresh_15, Resource.Drawable.autorefresh_16,
            Resource.Drawable.autorefresh_17, Resource.Drawable.autorefresh_18, Resource.Drawable.autorefresh_19, Resource.Drawable.autorefresh_20,
            Resource.Drawable.autorefresh_21, Resource.Drawable.autorefresh_22, Resource.Drawable.autorefresh_23, Resource.Drawable.autorefresh_24,
            Resource.Drawable.autorefresh_25, Resource.Drawable.autorefresh_26, Resource.Drawable.autorefresh_27, Resource.Drawable.autorefresh_28,
            Resource.Drawable.autorefresh_29, Resource.Drawable.autorefresh_30, Resource.Drawable.autorefresh_31, Resource.Drawable.autorefresh_32,
            Resource.Drawable.autorefresh_33, Resource.Drawable.autorefresh_34, Resource.Drawable.autorefresh_35, Resource.Drawable.autorefresh_36,
            Resource.Drawable.autorefresh_37, Resource.Drawable.autorefresh_38, Resource.Drawable.autorefresh_39, Resource.Drawable.autorefresh_40,
            Resource.Drawable.autorefresh_41, Resource.Drawable.autorefresh_42, Resource.Drawable.autorefresh_43, Resource.Drawable.autorefresh_44,
            Resource.Drawable.autorefresh_45, Resource.Drawable.autorefresh_46, Resource.Drawable.autorefresh_47, Resource.Drawable.autorefresh_48,
            Resource.Drawable.autorefresh_49, Resource.Drawable.autorefresh_50, Resource.Drawable.autorefresh_51, Resource.Drawable.autorefresh_52,
            Resource.Drawable.autorefresh_53, Resource.Drawable.autorefresh_54, Resource.Drawable.autorefresh_55, Resource.Drawable.autorefresh_56,
            Resource.Drawable.autorefresh_57, Resource.Drawable.autorefresh_58, Resource.Drawable.autorefresh_59, Resource.Drawable.autorefresh_60,
            Resource.Drawable.autorefresh_61, Resource.Drawable.autorefresh_62, Resource.Drawable.autorefresh_63, Resource.Drawable.autorefresh_64,
            Resource.Drawable.autorefresh_65, Resource.Drawable.autorefresh_66, Resource.Drawable.autorefresh_67, Resource.Drawable.autorefresh_68,
            Resource.Drawable.autorefresh_69, Resource.Drawable.autorefresh_70, Resource.Drawable.autorefresh_71, Resource.Drawable.autorefresh_72,
            Resource.Drawable.autorefresh_73, Resource.Drawable.autorefresh_74, Resource.Drawable.autorefresh_75, Resource.Drawable.autorefresh_76,
            Resource.Drawable.autorefresh_77, Resource.Drawable.autorefresh_78, Resource.Drawable.autorefresh_79 };

        public void StartAnimation()
        {
            // If the context is already collected, nothing happens, not even attaching the
            // drawable to the view.
            if (mContext.TryGetTarget(out Context context))
            {
                // A failure while loading a frame is swallowed. Frames added before it stay on the
                // drawable, and the animation still runs with them.
                try
                {
                    for (var i = 0; i < Frames.Length; i++)
                    {
                        var frame = context.Resources.GetDrawable(Frames[i]);
                        // Frames accumulate on the one drawable, so each further StartAnimation
                        // call appends all 79 frames again.
                        mAnimation.AddFrame(frame, 1000 / mFPS);
                    }

                }
                catch
                {

                }
                // Loops until StopAnimation.
                mAnimation.OneShot = false;
                if (mImageView.TryGetTarget(out ImageView imageView))
                {
                    imageView.SetImageDrawable(mAnimation);
                    // Start is posted so it runs after the drawable is attached to the view;
                    // starting immediately may not animate. A stop before then leaves nothing to
                    // start.
                    imageView.Post(() =>
                    {
                        mAnimation?.Start();
                    });
                }
            }
        }

        public void StopAnimation()
        {

            mAnimation.Stop();

            // Nulling the drawable makes a still-pending posted start find null and do nothing. It
            // also releases the view and context.
            mAnimation = null;
            mImageView = null;
            mContext = null;
        }
    }
}
