/*
 * Receives a country selection code and the outcome of a config fetch from BaseConfigController.
 */
namespace draviTo {
	public interface INetworkSelectionObservor {
		void SetMapsToCountrySelection(string code);

        void OnGetConfigError(string message);
        void OnGetConfigSuccess(APIConfig config);
	}
}
