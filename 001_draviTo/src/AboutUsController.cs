/*
 * Supplies a fixed about-and-contact HTML page as one string for a view to display; nothing in it
 * changes with language or settings.
 */
namespace draviTo
{

	public class AboutUsController
    {
		/// <summary>
		/// Takes no dependencies and keeps no state.
		/// </summary>
		public AboutUsController()
        {
        }

		/// <summary>
		/// Returns the same verbatim string on every call; the doubled quotes inside the @ literal
		/// become single quotes in the HTML, and the meta tag declares UTF-8 so the curly
		/// apostrophe in the text displays correctly.
		/// </summary>
		public string AboutUs(){
			return @"<html>
    			<head>
        			<meta http-equiv=""Content-Type"" content=""text/html;charset=UTF-8"">
    			</head>
    			<body style=""font-family:Open Sans; background-color:#3d99d2; font-family:arial;"">
        		<div font-size=""10"">
            		<p>
            		<b><font color=""White"">About us:</font></b>
            		</p>
            		<p><font color=""White"">Northwind Fuel Pass (nfp) is part of Contoso Billing Ltd, one of Europe’s leading fuel card management companies. Contoso was established nearly 25 years ago and now has over 600 people located in 17 offices across Europe. Contoso issues over 1 million cards per year and manages over 2.7 billion litres of fuel annually.
            		</font>
            		</p>
           			<p>
            		<b><font color=""White"">Contact us:</font></b>
            		</p>
            		<p><font color=""White"">If you have any questions or would like to be contacted by a representative about the nfp fuel card, please do so using the details provided below.</font>
            		</p>
        			<p><font color=""White""><a href =""http://www.northwindfleet.example"" style=""color:White"">http://www.northwindfleet.example</a></font></p>
        			<p><font color=""White"">+44 (0) 1632 960000</font>
					</p>
      			</div>
    			</body>
				</html>";
		}
    }
}
