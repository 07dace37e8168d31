/*
 * Notified when a language is set, with a flag for going directly to search.
 */
namespace draviTo {
	public interface ILanguageSelectObservor {
		void OnLanguageSet(bool goDirectlyToSearch);	
	}
}
