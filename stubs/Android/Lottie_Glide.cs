// Stand-in for Android: the Airbnb Lottie animation view and the Bumptech Glide image loader;
// both only set what an ImageView shows.
using Android.Content;
using Android.Host;
using Android.Widget;

namespace Com.Airbnb.Lottie
{
    public class LottieAnimationView : ImageView
    {
        internal bool Looping, Playing;
        public LottieAnimationView(Context context) : base(context) { Image = "lottie"; }

        public string ImageAssetsFolder { get; set; }
        public void Loop(bool loop) { Looping = loop; }
        public void PlayAnimation() { Playing = true; Image = "lottie (playing)"; }
        public void CancelAnimation() { Playing = false; Image = "lottie"; }
    }
}

namespace Com.Bumptech.Glide
{
    public static class Glide
    {
        public static RequestManager With(Context context) => new RequestManager();
    }

    public class RequestManager : Java.Lang.Object
    {
        public RequestBuilder Load(int resourceId) => new RequestBuilder(resourceId);
    }

    // Into sets the drawable on the view in a later message, as Glide loads asynchronously.
    public class RequestBuilder : Java.Lang.Object
    {
        readonly int resourceId;
        internal RequestBuilder(int resourceId) { this.resourceId = resourceId; }
        public void Into(ImageView view) => MainLooper.Instance.Post(() => view.SetImageResource(resourceId), 0);
    }
}
