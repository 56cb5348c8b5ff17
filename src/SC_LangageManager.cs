/*
 * Start picks the device language if Li_Languages has an entry of that exact name, otherwise
 * "English". GetText returns the string at an index in that entry's list.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class LanguageClass
{
	public string s_Langage;
	public List <string> Li_S_Texts;
}

public class SC_LangageManager : MonoBehaviour
{
	private static SC_LangageManager _instance;

	private string s_CurrSystemLanguage;

	public List <LanguageClass> Li_Languages;

	void Awake ()
	{
		_instance = this;
	}

	void Start ()
	{
		for (int i = 0; i < Li_Languages.Count; i++)
		{
			if (Li_Languages [i].s_Langage == Application.systemLanguage.ToString ())
			{
				s_CurrSystemLanguage = Application.systemLanguage.ToString ();
				break;
			}
			else
			{
				s_CurrSystemLanguage = "English";
			}
		}
		
		Debug.Log (s_CurrSystemLanguage);
	}

	public static string GetText (int id)
	{
		for (int i = 0; i < _instance.Li_Languages.Count; i++)
		{
			if (_instance.Li_Languages [i].s_Langage == _instance.s_CurrSystemLanguage)
			{
				return _instance.Li_Languages [i].Li_S_Texts [id];
			}
		}

		// Null when no entry matches, for example on an unlisted device with no "English" entry.
		return null;
	}
}
