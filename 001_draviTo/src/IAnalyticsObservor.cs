/*
 * Callback contract for reporting which screen is shown, by name.
 */
namespace draviTo {
	public interface IAnalyticsObservor {
		void OnScreenShow(string screenName);
	}
}
