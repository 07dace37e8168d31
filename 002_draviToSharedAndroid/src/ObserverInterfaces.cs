/*
 * Declares observer contracts through which implementers receive a marker bitmap with its URL,
 * back-button presses for a fragment, and menu selections.
 */
using Android.Graphics;
using Android.Support.V4.App;

interface IMarkerCoordinateObservor
{
    void UpdateMarker(Bitmap bitmap, string url);
}

namespace draviTo.Shared.Android
{
    public interface IBackButtonObservor
    {
        bool BackButtonSelected(Fragment fragment);
    }

    public interface IMenuObservor
    {
        void OnShowSearch();
        void OnShowSettings();
        void OnShowPrivacy();
    }
}
