using Android.Runtime;

namespace TorneLia.Android {
	public partial class SplashScreenActivity_onBoardingPageScroller {
	}
}
