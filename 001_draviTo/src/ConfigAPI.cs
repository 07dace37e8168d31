using System;
using System.Collections.Generic;

namespace draviTo
{
    /// <summary>
    /// Fetches a network's configuration from the fuel-sites server under SharedConstants.URLRoot.
    /// </summary>
    public class ConfigAPI
    {
        private string mAuthKey;
        private IWebServices mWebService;

        public ConfigAPI(string authKey)
        {
            mAuthKey = authKey;
            mWebService = new WebService();
        }

        /// <summary>
        /// Calls error on any failure; otherwise success, with a null config when the answer holds
        /// none.
        /// </summary>
        public void GetConfig(string code, Action<APIConfig, RAWConfigAPI> success, Action error)
        {
            mWebService.Get<RAWConfigAPI>(SharedConstants.URLRoot + "/api/config/" + code, mAuthKey,
            (ServiceResponse<RAWConfigAPI> response) =>
            {
                if (response.IsError)
                {
                    error();
                    return;
                }
                success(response.Model == null ? null : new APIConfig(response.Model), response.Model);
            });
        }
    }

    /// <summary>
    /// The configuration as the server sends it.
    /// </summary>
    public class RAWConfigAPI
    {
        public string UrlName { get; set; }
        public string MapName { get; set; }
        public List<Catalogue> Facilities { get; set; }
        public List<Catalogue> CardNetworks { get; set; }
        public List<Catalogue> Networks { get; set; }
        public List<CardType> CardTypes { get; set; }
    }

    /// <summary>
    /// The configuration the app searches with; its JSON keeps the list names SearchController
    /// reads back from the stored search.
    /// </summary>
    public class APIConfig
    {
        public string UrlName { get; set; }
        public string MapName { get; set; }
        public List<Catalogue> Facilities { get; set; } = new List<Catalogue>();
        public List<Catalogue> CardNetworks { get; set; } = new List<Catalogue>();
        public List<Catalogue> Networks { get; set; } = new List<Catalogue>();
        public List<CardType> CardTypes { get; set; } = new List<CardType>();

        public APIConfig()
        {
        }

        public APIConfig(RAWConfigAPI raw)
        {
            UrlName = raw.UrlName;
            MapName = raw.MapName;
            Facilities = raw.Facilities ?? Facilities;
            CardNetworks = raw.CardNetworks ?? CardNetworks;
            Networks = raw.Networks ?? Networks;
            CardTypes = raw.CardTypes ?? CardTypes;
        }
    }

    /// <summary>
    /// One tickable item of a search option list.
    /// </summary>
    public class Catalogue
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// A card network's icon.
    /// </summary>
    public class CardType
    {
        public int Id { get; set; }
        public string IconPath { get; set; }
    }
}
