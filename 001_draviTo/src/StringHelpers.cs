using System;

namespace draviTo
{
    public class StringHelpers
    {
        public StringHelpers()
        {
            
        }

        /// <summary>
        /// A null input throws on the length check. Example: "hELLO wORLD" becomes "Hello world".
        /// </summary>
        public static string SentenceCase(string input)
        {
            //check length is > 0
            if (input.Length < 1)
            {
                // An empty string is returned unchanged.
                return input;
            }

            //convert the whole string to lower case
            string lowercaseInput = input.ToLower();

            //return first character to upper and join the rest of the string
            return lowercaseInput[0].ToString().ToUpper() + lowercaseInput.Substring(1);
        }
    }
}
