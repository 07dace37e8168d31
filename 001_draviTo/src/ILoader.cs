/*
 * Contract for starting and stopping a loading animation.
 */
namespace draviTo {
	public interface ILoader {
		void StartAnimation();
		void StopAnimation();
	}
}
