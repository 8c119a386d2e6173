// Stands in for NGUI (UI library): Localization (key = value texts of the current language), UILocalize and ByteReader.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage;

	// Made on first use; starts with the phone's language and that language's texts from Resources, when there are any.
	static public Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("_Localization");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<Localization>();
				mInstance.mLanguage = Application.systemLanguage.ToString();
				TextAsset asset = Resources.Load(mInstance.mLanguage, typeof(TextAsset)) as TextAsset;
				if (asset != null) mInstance.mDictionary = new ByteReader(asset.bytes).ReadDictionary();
			}
			return mInstance;
		}
	}

	public string currentLanguage { get { return mLanguage; } }

	// The game's own addition: replaces the texts with the key = value lines given.
	public void ReSet (byte[] bytes)
	{
		mDictionary = new ByteReader(bytes).ReadDictionary();
	}

	// The text of the key, or the key itself when there is none.
	public string Get (string key)
	{
		string val;
		return (key != null && mDictionary.TryGetValue(key, out val)) ? val : key;
	}

	static public string Localize (string key) { return instance.Get(key); }
}

// Sets the label (or sprite) on this object to the text of key when it starts or is enabled again.
public class UILocalize : MonoBehaviour
{
	public string key;
	bool mStarted;

	void OnEnable () { if (mStarted) Localize(); }
	void Start () { mStarted = true; Localize(); }

	void Localize ()
	{
		if (string.IsNullOrEmpty(key)) return;
		string val = Localization.instance.Get(key);
		UILabel lbl = GetComponent<UILabel>();
		if (lbl != null) { lbl.text = val; return; }
		UISprite sp = GetComponent<UISprite>();
		if (sp != null) sp.spriteName = val;
	}
}

// Reads UTF-8 text lines; ReadDictionary takes `key = value` lines (`//` lines are comments, `\n` in a value is a line break).
public class ByteReader
{
	string[] mLines;

	public ByteReader (byte[] bytes)
	{
		string text = bytes != null ? Encoding.UTF8.GetString(bytes) : "";
		mLines = text.TrimStart('\uFEFF').Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
	}

	public Dictionary<string, string> ReadDictionary ()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		foreach (string line in mLines)
		{
			if (line.StartsWith("//")) continue;
			string[] split = line.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (split.Length == 2) dict[split[0].Trim()] = split[1].Trim().Replace("\\n", "\n");
		}
		return dict;
	}
}
