// Stand-in for the vendor's checkmui.dll: answers the user-interface language and country of the running code.
using System.Globalization;

namespace com.hp.cpc
{
	public class checkMUI
	{
		public string GetLangCountryCode()
		{
			return CultureInfo.CurrentUICulture.Name;
		}
	}
}
