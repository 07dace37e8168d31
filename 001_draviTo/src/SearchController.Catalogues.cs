using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace draviTo
{
    public partial class SearchController
    {
        /// <summary>
        /// Reads one list of the stored search JSON back into catalogues; a missing list is null.
        /// </summary>
        private List<Catalogue> GetCataloguesFromKey(object storedList)
        {
            var token = storedList as JToken;
            return token == null ? null : token.ToObject<List<Catalogue>>();
        }
    }
}
