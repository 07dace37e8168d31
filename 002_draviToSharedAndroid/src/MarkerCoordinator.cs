/*
 * Acts as a Picasso image target: when a bitmap finishes loading, it hands the bitmap and the URL
 * it was built with to an observer. Failure and prepare callbacks do nothing.
 */
using System;

using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.App;

using Square.Picasso;

using Java.Lang;

using static Square.Picasso.Picasso;

namespace draviTo.Shared.Android
{
    class MarkerCoordinator : Java.Lang.Object, ITarget
    {
        /// <summary>
        /// Held weakly, so a pending load does not keep the observer alive.
        /// </summary>
        private System.WeakReference<IMarkerCoordinateObservor> mObservor;

        private string mUrl;

        public MarkerCoordinator(IMarkerCoordinateObservor observor, string url)
        {
            mObservor = new System.WeakReference<IMarkerCoordinateObservor>(observor);
            mUrl = url;
        }

        public void OnBitmapFailed(Drawable p0)
        {
        }

        public void OnBitmapLoaded(Bitmap p0, LoadedFrom p1)
        {
            IMarkerCoordinateObservor observor;
            // If the observer has been collected, the loaded bitmap is silently dropped.
            if (mObservor.TryGetTarget(out observor))
                observor.UpdateMarker(p0, mUrl);
        }

        public void OnPrepareLoad(Drawable p0)
        {
        }

    }
}
