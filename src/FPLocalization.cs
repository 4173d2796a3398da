using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using ArabicSupport;

/// <summary>
/// Localization system.
/// Attach to Managers prefab and remember to set LocalizationPath or else it will not work
/// Please remember to save actual localization strings file in UTF-8.
/// At the point of writing this (05-01-2014), Unity3D is unable to display other encoding types
/// </summary>
public class FPLocalization : MonoBehaviour
{
	public bool replaceTest; 
	public static bool laterByLater;
	public static bool replaceFonts;
	public Font arabicFont;
	public Font normFont;
	Font LocalizedFont;
	private int _SelectedFontID;
	
	// ISO Language based on iso 639-1 ISOLanguage only no 3113 ex: tr, en, fr etc... https://en.wikipedia.org/wiki/ISO_639-1
	private string _ISOLanguage;
	
	// Path and filename of the XML file
	public string LocalizationPath = "Localization/values";
	public string LocalizationFile = "strings";

	// Language to use instead of the system language, when not empty
	public string forceLanguage = string.Empty;
	
	// Dictionary of localization values
	private Dictionary<string, string> _TextStrings = new Dictionary<string, string>();
	
	// Dictionary of string arrays
	private Dictionary<string, List<string>> _ArrayStrings = new Dictionary<string, List<string>>();
	
	public List<Font> LocalizedFonts = new List<Font>();
	// Static instance of this class, to enable global access to class
	public static FPLocalization Instance;
	
	// Exposes _TextStrings
	public Dictionary<string, string> TextStrings
	{
		get { return _TextStrings; }
		private set { _TextStrings = value; }
	}
	
	// Exposes _ArrayStrings
	public Dictionary<string, List<string>> ArrayStrings
	{
		get { return _ArrayStrings; }
		private set { _ArrayStrings = value; }
	}
	
	// Exposes _SelectedFontID
	public int SelectedFontID
	{
		get { return _SelectedFontID; }
		set	{ _SelectedFontID = value; }
	}
	
	// Exposes _ISOLanguage
	public string ISOLanguage
	{
		get { return _ISOLanguage; }
		set	{ _ISOLanguage = value; }
	}
	
	
	/// <summary>
	/// GetTS (Get Text String)
	/// Returns the localized string "RequestedString"
	/// Parameters:
	///		RequestedString		string	Index of the localized string
	/// </summary>
	public string GetTS(string RequestedString)
	{
		string result = "?";
		if (!TextStrings.TryGetValue(RequestedString, out result))
		{
			result = "?";
		}
	
		return result;
	}
	
	/// <summary>
	/// GetAS (Get Array String)
	/// Returns a localized string entry by "RequestedString" of the index of ID
	/// Parameters:
	///		RequestedString		string	Index of the string array
	///		ID					integer	de index of string in string array
	/// </summary>
	public string GetAS(string RequestedString, int ID)
	{
		if (ArrayStrings.ContainsKey(RequestedString))
		{
			return (ID >= 0 && ArrayStrings[RequestedString].Count > ID) ? ArrayStrings[RequestedString][ID] : "?";
		}
		else
		{
			return "?";
		}
	}
	
	/// <summary>
	/// Converts a string of 0 .. 9 to local numbers
	/// always remember to update text string after calling this one!
	/// </summary>
	/// <returns>return str</returns>
	/// <param name="input">Input.</param>
	public string NumberToLocalizedString(int input) { return NumberToLocalizedString(input.ToString());	}
	public string NumberToLocalizedString(float input) { return NumberToLocalizedString(input.ToString());	}
	public string NumberToLocalizedString(double input) { return NumberToLocalizedString(input.ToString());	}
	public string NumberToLocalizedString(long input) { return NumberToLocalizedString(input.ToString());	}
	public string NumberToLocalizedString(string input)
	{
		var str = new StringBuilder(input.Length);
		str.Length = input.Length;
		
		for (int i = 0; i < str.Length; ++i)
		{
			if (char.IsDigit(input[i]))
			{
				string result = FPLocalization.Instance.ArrayStrings["numbers"][int.Parse(input[i].ToString())];
				str[i] = result[0];
			}
			else 
			{
				str[i] = input[i];
			}
		}
		return str.ToString();
	}
	
		
	void Start()
	{
		if(replaceFonts){
			Config.guiskin.font= arabicFont;
			Config.guiskin.label.font= arabicFont;
			Config.guiskin.GetStyle("GameLabelSpeed").font= arabicFont;
			Config.guiskin.GetStyle("GameLabelDist").font= arabicFont;
			Config.guiskin.GetStyle("GameLabelMission").font= arabicFont;
		}else{
			Config.guiskin.font= normFont;
			Config.guiskin.label.font= normFont;
			Config.guiskin.GetStyle("GameLabelSpeed").font= normFont;
			Config.guiskin.GetStyle("GameLabelDist").font= normFont;
			Config.guiskin.GetStyle("GameLabelMission").font= normFont;
		}
	}
	/// <summary>
	/// Awake this instance - this is not called untill the MonoBehavior (script) is attached to the GameObject in the level
	/// </summary>
	
	//This awake function(), gets the language, loads the language, loads the XML file, loads the contents of the XML file into two dictionaries (two text strings - array of text strings).
	void Awake()
	{
		if (!Instance)
		{
			Instance = this;
			
			// Get Current Language into a ISO format (ex: French -> fr, English -> en)
			ISOLanguage = GetISOLanguage((forceLanguage != string.Empty) ? forceLanguage : Application.systemLanguage.ToString());
					
			// Debug Arabic Support
			if(ISOLanguage == "ar")
			{
				replaceFonts = true;
			}
			if(ISOLanguage == "ar" || ISOLanguage == "ko" || ISOLanguage == "ja" || ISOLanguage == "zh")
			{
				laterByLater = true;
			}
			
			
			
			
			// Get and load the localization XML values file into
			TextAsset Localization= Resources.Load(LocalizationPath + "-" + ISOLanguage + "/" + LocalizationFile, typeof(TextAsset)) as TextAsset;
			Debug.Log (LocalizationPath + "/" + LocalizationFile);
			
			if ( Localization == null)
			{
				Localization= Resources.Load(LocalizationPath + "/" + LocalizationFile, typeof(TextAsset)) as TextAsset;
			}
			
			// Configure XML reader to ignore comments
			XmlReaderSettings XMLReaderSettings = new XmlReaderSettings();
			XMLReaderSettings.IgnoreComments=true;
			
			// Load the XML
			XmlDocument XMLFile = new XmlDocument();
			XMLFile.LoadXml(Localization.text);
			
			
			// Get all the <string /> nodes
			XmlNodeList StringList = XMLFile.GetElementsByTagName("string");
			
			// Add them to the _TextStrings dictionary
			foreach (XmlNode textEntry in StringList)
			{
				try
				{
					if (textEntry.NodeType != XmlNodeType.Comment)
					{
						
						if(ISOLanguage != "ar" || textEntry.Attributes[0].Value == "toastRate")
						{
							TextStrings.Add(textEntry.Attributes[0].Value, UnescapeString(textEntry.InnerText));
						}
						else
						{
							TextStrings.Add(textEntry.Attributes[0].Value, ArabicFixer.Fix(UnescapeString(textEntry.InnerText), true, true));
						}
					}
				}
				catch(System.ArgumentException excep)
				{
					Debug.Log (excep.Message + " - " + textEntry.Attributes[0].Value);
				}
				
			}
			
			// Get all arrays from the XML
			XmlNodeList ArrayList = XMLFile.GetElementsByTagName("string-array");
			
			// Add them to the dictionary with arrays
			foreach (XmlNode StringArrayParent in ArrayList)
			{
				
				if (StringArrayParent.NodeType != XmlNodeType.Comment)
				{
					
					XmlNodeList StringArrayEntries = StringArrayParent.ChildNodes;        
					List<string> StringArrayValues = new List<string>();
					
					// Build the array
					foreach (XmlNode StringArrayEntry in StringArrayEntries)
					{
						if (StringArrayEntry.NodeType != XmlNodeType.Comment)
						{
							if(ISOLanguage != "ar")
							{
								StringArrayValues.Add(UnescapeString(StringArrayEntry.InnerText.Trim()));
							}
							else
							{
								StringArrayValues.Add(ArabicFixer.Fix(UnescapeString(StringArrayEntry.InnerText.Trim())));
							}
						}
					}
					
					// Add the array to the dictionary
					ArrayStrings.Add(StringArrayParent.Attributes[0].Value, StringArrayValues);
				}
			}
			
			// Cleanup Fonts
			FontCleanup();
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	//Converts input to local Numbers
	public string LocalizedNumbers(int inNumbers)
	{
		return LocalizedNumbers(inNumbers.ToString());	
	}
	
	public string LocalizedNumbers(float inNumbers)
	{
		return LocalizedNumbers(inNumbers.ToString());	
	}
	
	public string LocalizedNumbers(string inNumbers)
	{
		string ResultNumbers = string.Empty;
		
		for(int i =0; i < inNumbers.Length; ++i)
		{
			if(char.IsDigit(inNumbers[i]))
			{
				ResultNumbers += ArrayStrings["numbers"][int.Parse(inNumbers[i].ToString())];	
			}
			else
			{
				ResultNumbers += inNumbers[i];	
			}
		}
		return ResultNumbers;
	}
	
	/// <summary>
	/// Unescapes the string.
	/// </summary>
	/// <returns>The string.</returns>
	/// <param name="input">Input.</param>
	private string UnescapeString(string input)
	{
		return Regex.Unescape(input).Replace("%26", "&");
	}

	/// <summary>
	/// Converts from an iso 639-1 language to a iso language string used in code
	/// </summary>
	/// <returns>Language as ISO string</returns>
	/// <param name="Language">iso 639-1 language string</param>
	private string GetISOLanguage(string Language)
	{
		switch (Language.ToLower())
		{
			
			case "arabic":
				return "ar";
				
			case "chinesesimplified":
			case "chinesetraditional":
			case "chinese":
				return "zh";
				
			case "english":
				return "en";
				
			case "french":
				return "fr";
				
			case "german":
				return "de";
				
			case "indonesian":
				return "id";
				
			case "italian":
				return "it";
				
			case "japanese":
				return "ja";
				
			case "korean":
				return "ko";
				
			case "polish":
				return "pl";
				
			case "portuguese":
				return "pt";
				
			case "russian":
				return "ru";
				
			case "spanish":
				return "es";
				
			case "thai":
				return "th";
				
			case "turkish":
				return "tr";
				
			case "ukrainian":
				return "uk";
				
			case "debug":
				return "debug";
				
			default:
				return "en";
		}
	}
	
	//Refract all LocalizaedFonts to one font
	public void FontCleanup()
	{
		if (LocalizedFonts.Count == 0)
		{
			return;	
		}
		
		switch(ISOLanguage.ToLower())
		{
			
		case "tr":
			{
				SelectedFontID = 1;
				break;
			}
			
		case "ar":
			{
				SelectedFontID = 2;
				break;
			}
			
		case "ko":
			{
				SelectedFontID = 3;
				break;
			}
			
		case "th":
			{
				SelectedFontID = 4;
				break;
			}
			
		default:
			{
				SelectedFontID = 0;
				break;
			}
		}
		LocalizedFont = LocalizedFonts[SelectedFontID];
		LocalizedFonts.Clear();
	}
	
	//Get The Font
	public Font GetFont()
	{
		return LocalizedFont;	
	}
}
