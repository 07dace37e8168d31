/*
 * Holds two configuration options, primary and secondary, each with a title, a config code and a
 * search key. All six values are set once by the constructor, and the private setters keep them
 * fixed afterwards, so an instance can be passed around without being changed.
 */
namespace draviTo
{
    public class ConfigChoice
    {
        
        /// <summary>
        /// Arguments are stored exactly as given, with no null or empty checks.
        /// </summary>
        public ConfigChoice(string primaryTitle, string primaryConfigCode, 
                            string primarySearchKey,
                             string secondaryTitle, string secondaryConfigCode, 
                            string secondarySearchKey)
        {
            this.PrimaryChoiceTitle = primaryTitle;
            this.PrimaryChoiceCode = primaryConfigCode;
            this.PrimaryChoiceSearchKey = primarySearchKey;
            this.SecondaryChoiceTitle = secondaryTitle;
            this.SecondaryChoiceCode = secondaryConfigCode;
            this.SecondaryChoiceSearchKey = secondarySearchKey;
        }

        public string PrimaryChoiceTitle { get; private set; }

        public string PrimaryChoiceCode { get; private set;}

        public string PrimaryChoiceSearchKey { get; private set; }

        public string SecondaryChoiceTitle { get; private set; }

        public string SecondaryChoiceCode { get; private set; }

        public string SecondaryChoiceSearchKey { get; private set; }

    }
}
