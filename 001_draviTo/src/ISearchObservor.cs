/*
 * Reports a search's markers, route points and location, a search error, or which option list had
 * nothing selected; SearchListType names that list.
 */
namespace draviTo
{
    public interface ISearchObservor
    {
        void OnSearchSuccessful(System.Collections.Generic.List<SearchMarker> markers,
                                LatLong[] route, LatLong location);
        void OnSearchError(string message);
        void OnNoOptionsSelectedError(SearchListType optionType);
    }

    public enum SearchListType {
        Facility,
        Network,
        NetworkOptions
    }
}
