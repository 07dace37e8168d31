/*
 * Downloads one image from a URL and writes its bytes to a new GUID-named .png file in the
 * personal folder. It then decodes that file with a sample size chosen from the target ImageView's
 * size and shows the result in the view. downloadAsync returns false if the download fails or is
 * cancelled; otherwise it returns whether decoding produced a bitmap. ReSizeMarker separately
 * scales a bitmap by a factor of 1 or 2 based on screen density.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Square.Picasso;
using System.Net;
using System.IO;
using System.Threading.Tasks;

namespace draviTo.Shared.Android
{
    public class ImageManager
    {
        private string mUrl;
        private ImageView mImageView;

        public ImageManager(string url, ImageView imageView)
        {
            mUrl = url;
            mImageView = imageView;
        }

        public async Task<bool> downloadAsync()
        {
            using WebClient webClient = new WebClient();
            var uri = new System.Uri(mUrl);
            byte[] imageBytes = null;
            try
            {
                imageBytes = await webClient.DownloadDataTaskAsync(uri);
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                return false;
            }
            catch (Exception e)
            {
                return false;
            }

            var documentsPath = Environment.GetFolderPath(
                                    Environment.SpecialFolder.Personal); // Documents folder

            // A fresh GUID per call keeps downloads in separate files, which accumulate across
            // calls.
            var filename = Guid.NewGuid().ToString() + ".png";
            var localPath = System.IO.Path.Combine(documentsPath, filename);

            using System.IO.FileStream fs = new System.IO.FileStream(localPath,
                                          FileMode.OpenOrCreate);
            await fs.WriteAsync(imageBytes, 0, imageBytes.Length);
            // Save it
            Console.WriteLine("Saving image in local path: " + localPath);
            fs.Close();


            var options = new BitmapFactory.Options
            {

                // The decoder will return null (no bitmap), but the
                // out... fields will still be set, allowing the caller to
                // query the bitmap without having to allocate      the
                // memory for its pixels.
                InJustDecodeBounds = true
            };

            // This first pass fills only OutWidth and OutHeight; no pixels are decoded.
            await BitmapFactory.DecodeFileAsync(localPath, options);

            // Calculate inSampleSize
            options.InSampleSize = options.OutWidth > options.OutHeight
                                       ? options.OutHeight / mImageView.Height
                                       : options.OutWidth / mImageView.Width;
            // The sample size above divides the image's shorter side by the view's matching side.
            // For a 2000×1000 image in a view 250 high, that is 1000 / 250 = 4, so decoding uses a
            // quarter of each dimension. The view must already have a nonzero size, since the
            // integer division throws on 0.
            options.InJustDecodeBounds = false;

            Bitmap bitmap = await BitmapFactory.DecodeFileAsync(localPath, options);

            mImageView.SetImageBitmap(bitmap);
            return bitmap != null;
        }

        public static Bitmap ReSizeMarker(Bitmap bitmap, float density)
        {
            // Density snaps to 2 when above 2 and to 1 otherwise. A 3.0 screen turns a 40×40
            // marker into 80×80, while a 2.0 screen keeps it at 40×40.
            density = density > 2 ? 2 : 1;


            int height = Convert.ToInt32(bitmap.Height * density);
            int width = Convert.ToInt32(bitmap.Width * density);

            return Bitmap.CreateScaledBitmap(bitmap, width, height, false);
        }
    }
}
