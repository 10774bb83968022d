/*
 * Keeps the static language index in step with Preferences.Language, stored as text; reading
 * parses it and refreshes the static copy.
 */
using UnityEngine;
public class LanguagePrefs  {

	public static int gs_iLanguageType = 0;
	public int gs_ipLanguageType {

		get
		{
			// int.Parse throws if the stored text is not a whole number.
			gs_iLanguageType = int.Parse(new Preferences().Language);
			return gs_iLanguageType;
				}

		set
		{
			gs_iLanguageType = value;
			new Preferences().Language = gs_iLanguageType.ToString();
		}
	}


}
