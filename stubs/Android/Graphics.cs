// Stand-in for Android: Android.Graphics (Color, Bitmap whose size is read from the PNG header,
// BitmapFactory) and Android.Graphics.Drawables.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        Color(uint argb) { this.argb = unchecked((int)argb); }

        public static Color Red => new Color(0xFFFF0000);
        public static Color Green => new Color(0xFF00FF00);
        public static Color White => new Color(0xFFFFFFFF);

        public static explicit operator int(Color c) => c.argb;
        internal static Color FromInt(int argb) => new Color(unchecked((uint)argb));

        public override string ToString()
        {
            uint v = unchecked((uint)argb);
            return v == 0xFFFF0000 ? "red" : v == 0xFF00FF00 ? "green" : v == 0xFFFFFFFF ? "white" : v == 0xFF000000 ? "black" : "#" + v.ToString("X8");
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, string source) { Width = width; Height = height; Source = source; }
        internal string Source;
        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight, src.Source);

        public override string ToString() => "bitmap " + Width + "x" + Height;
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        // Reads width and height from a PNG's IHDR chunk; anything else does not decode (null).
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Decode(data, offset, length, null, null);

        public static Task<Bitmap> DecodeFileAsync(string pathName, Options opts)
            => Task.Run(() => { var bytes = File.ReadAllBytes(pathName); return Decode(bytes, 0, bytes.Length, opts, pathName); });

        static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        static Bitmap Decode(byte[] data, int offset, int length, Options opts, string source)
        {
            if (data == null || length < 24) return null;
            for (int i = 0; i < 8; i++) if (data[offset + i] != PngSignature[i]) return null;
            if (data[offset + 12] != 'I' || data[offset + 13] != 'H' || data[offset + 14] != 'D' || data[offset + 15] != 'R') return null;
            int width = BigEndian(data, offset + 16), height = BigEndian(data, offset + 20);
            // The divisor is used as given; Android rounds InSampleSize down to a power of two, so
            // 3 acts as 2 there.
            int sample = opts == null || opts.InSampleSize <= 1 ? 1 : opts.InSampleSize;
            width = Math.Max(1, width / sample);
            height = Math.Max(1, height / sample);
            // OutWidth and OutHeight are the sampled size even with InJustDecodeBounds, where
            // Android reports the unscaled image size.
            if (opts != null) { opts.OutWidth = width; opts.OutHeight = height; if (opts.InJustDecodeBounds) return null; }
            return new Bitmap(width, height, source);
        }

        static int BigEndian(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal int ResourceId;
    }

    public class AnimationDrawable : Drawable
    {
        internal int Frames;
        internal bool Running;
        public bool OneShot { get; set; }
        /// <summary>
        /// Only counts frames; durations are ignored and Start never steps through them.
        /// </summary>
        public void AddFrame(Drawable frame, int duration) { Frames++; }
        public void Start() { Running = true; }
        public void Stop() { Running = false; }
    }
}
