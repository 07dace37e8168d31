using Android.Runtime;

namespace TorneLia.Android {
	public partial class StationInformation {
	}
}
