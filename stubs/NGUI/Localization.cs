// Stands in for NGUI (UI library): Localization (key = value texts of the current language), UILocalize and ByteReader.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization made;
	Dictionary<string, string> texts = new Dictionary<string, string>();
	string language;

	// Made on first use, kept across scenes; its language is the phone's. It has no texts until the game's
	// ReSet gives it its language table.
	static public Localization instance
	{
		get
		{
			if (made == null)
			{
				GameObject go = new GameObject("Localization");
				DontDestroyOnLoad(go);
				made = go.AddComponent<Localization>();
				made.language = Application.systemLanguage.ToString();
			}
			return made;
		}
	}

	public string currentLanguage { get { return language; } }

	// The game's own addition: replaces the texts with the key = value lines given.
	public void ReSet (byte[] bytes)
	{
		texts = new ByteReader(bytes).ReadDictionary();
	}

	// The text of the key, or the key itself when there is none.
	public string Get (string key)
	{
		string text;
		return key != null && texts.TryGetValue(key, out text) ? text : key;
	}

	static public string Localize (string key) { return instance.Get(key); }
}

// Shows the text of key in the label on this object (on a sprite: the sprite of that name) whenever the object
// is switched on, and again when it starts, so that a key the code sets in between shows too.
public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable () { Show(); }
	void Start () { Show(); }

	void Show ()
	{
		if (string.IsNullOrEmpty(key)) return;
		string text = Localization.instance.Get(key);
		UILabel label = GetComponent<UILabel>();
		UISprite sprite = GetComponent<UISprite>();
		if (label != null) label.text = text;
		else if (sprite != null) sprite.spriteName = text;
	}
}

// Reads UTF-8 text. ReadDictionary takes each line `key = value` (both trimmed); a line without an `=` is skipped.
public class ByteReader
{
	readonly string text;

	public ByteReader (byte[] bytes) { text = bytes == null ? "" : Encoding.UTF8.GetString(bytes); }

	public Dictionary<string, string> ReadDictionary ()
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		foreach (string line in text.Split('\r', '\n'))
		{
			int at = line.IndexOf('=');
			if (at >= 0) pairs[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
		}
		return pairs;
	}
}
