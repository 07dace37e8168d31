using Android.Runtime;

namespace TorneLia.Android {
	public partial class MainActivity_ExtendedOnPageChangeListener {
	}
}
