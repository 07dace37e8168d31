/*
 * Outcome categories for a web service response.
 */
namespace draviTo {
	public enum ServiceResponseCode {
		Success,
		ConnectionError,
		Unknown,
		NotFound
	}
}
