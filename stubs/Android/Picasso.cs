// Stand-in for Android: the Square Picasso image library. Downloads over HTTP in the background and
// hands the Bitmap (size from the PNG header) to the target on the main looper.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;

namespace Square.Picasso
{
    public interface ITarget
    {
        void OnBitmapFailed(Drawable p0);
        void OnBitmapLoaded(Bitmap p0, Picasso.LoadedFrom p1);
        void OnPrepareLoad(Drawable p0);
    }

    public class Picasso : Java.Lang.Object
    {
        static readonly Picasso instance = new Picasso();
        internal static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public enum LoadedFrom { Memory, Disk, Network }

        public static Picasso With(Context context) => instance;

        public RequestCreator Load(string path)
        {
            if (path != null && path.Trim().Length == 0) throw new ArgumentException("Path must not be empty.");
            return new RequestCreator(path);
        }
    }

    public class RequestCreator : Java.Lang.Object
    {
        readonly string url;
        internal RequestCreator(string url) { this.url = url; }

        public void Into(ITarget target)
        {
            target.OnPrepareLoad(null);
            if (url == null) return;
            var looper = MainLooper.Instance;
            looper.BeginOperation();
            // There is no memory or disk cache here, so every load is downloaded again and
            // reported as Network, unlike the real Picasso, which caches images.
            Task.Run(async () =>
            {
                Bitmap bitmap = null;
                try
                {
                    var bytes = await Picasso.Http.GetByteArrayAsync(url);
                    bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                    if (bitmap != null) bitmap.Source = url;
                }
                catch (Exception) { }
                looper.Post(() =>
                {
                    try
                    {
                        if (bitmap != null) target.OnBitmapLoaded(bitmap, Picasso.LoadedFrom.Network);
                        else target.OnBitmapFailed(null);
                    }
                    finally { looper.EndOperation(); }
                }, 0);
            });
        }
    }
}
