/*
 * Binds each LanguageSelection to a list row showing its name, a flag picked by country code and a
 * check image marking the selected code. The selected code comes from the constructor and changes
 * through RefreshList, which redraws the rows; the match ignores case.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace draviTo.Shared.Android
{
    public class LanguageAdapter : ArrayAdapter<LanguageSelection>
    {
        /// <summary>
        /// The same list handed to the base adapter; rows are read from it by position.
        /// </summary>
        private List<LanguageSelection> mLanguages;
        private string mSelectedCode;

        public LanguageAdapter(Context context, int resource, List<LanguageSelection> items, string selectedCode) 
            :base(context, resource, items)
        {
            mLanguages = items;
            mSelectedCode = selectedCode;
        }

        /// <summary>
        /// Moves the check mark to countryCode and asks the list to rebind its rows.
        /// </summary>
        public void RefreshList(string countryCode)
        {
            mSelectedCode = countryCode;
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as it is, so every view in it must be set again below.
            View v = convertView;

            if (v == null) {

                LayoutInflater vi;
                vi = LayoutInflater.From(Context);
                v = vi.Inflate(Resource.Layout.language_list_item, null);

            }

            LanguageSelection item = mLanguages[position];

            if (item != null) {

                ImageView flag = (ImageView)v.FindViewById(Resource.Id.country_checkbox);
                // Checked when the codes match ignoring case, for example item "UK" and selected
                // "uk".
                flag.SetImageResource(item.CountryCode.ToLower() == mSelectedCode.ToLower() ? Resource.Drawable.check_act : Resource.Drawable.check_desabled);

                var languageTitle = (TextView)v.FindViewById(Resource.Id.languageTitle);
                if (languageTitle != null) {
                    languageTitle.Text = item.Name;
                }

                ImageView flagImage = (ImageView)v.FindViewById(Resource.Id.flagImage);

                // Codes are matched exactly as stored; an unlisted code sets no flag, so a
                // recycled row keeps whichever flag it showed before.
                switch(item.CountryCode) {
                    case "BE":
                        flagImage.SetImageResource(Resource.Drawable.BE);
                        break;
                    case "DE":
                        flagImage.SetImageResource(Resource.Drawable.DE);
                        break;
                    case "ES":
                        flagImage.SetImageResource(Resource.Drawable.ES);
                        break;
                    case "FR":
                        flagImage.SetImageResource(Resource.Drawable.FR);
                        break;
                    case "IE":
                        flagImage.SetImageResource(Resource.Drawable.IE);
                        break;
                    case "IT":
                        flagImage.SetImageResource(Resource.Drawable.IT);
                        break;
                    case "MY":
                        flagImage.SetImageResource(Resource.Drawable.MY);
                        break;
                    case "NL":
                        flagImage.SetImageResource(Resource.Drawable.NL);
                        break;
                    case "PT":
                        flagImage.SetImageResource(Resource.Drawable.PT);
                        break;
                    case "SE":
                        flagImage.SetImageResource(Resource.Drawable.SE);
                        break;
                    case "SG":
                        flagImage.SetImageResource(Resource.Drawable.SG);
                        break;
                    case "UK":
                        flagImage.SetImageResource(Resource.Drawable.UK);
                        break;
                }
            }

            return v;
        }
    }
}
