/*
 * Receives either a found position with the app configuration, or a message.
 */
namespace draviTo
{
    public interface ILocationObservor {
        void OnLocationFound(double longitude, double latitude, IAppConfiguration appConfig);
        void OnLocationNotFound(string message);
	}
}
