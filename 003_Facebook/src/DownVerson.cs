/*
 * Builds a map from fifteen fixed data keys, such as the part kinds, GamePrice, quality, mission,
 * boss, achieve and ui, to a version number. Every entry starts at 0 because verson is never
 * assigned. getMap hands out this same dictionary, so changes made by callers persist.
 */
using UnityEngine;
using System.Collections.Generic;

public class DownVerson
{
		private int verson;
		Dictionary<string,int> versonMap = new Dictionary<string,int>();
	
		public DownVerson ()
		{
				versonMap.Add ("head", verson);
				versonMap.Add ("body", verson);
				versonMap.Add ("leg", verson);
				versonMap.Add ("arm", verson);
				versonMap.Add ("weapon", verson);
				versonMap.Add ("exp", verson);
				versonMap.Add ("expHome", verson);
				versonMap.Add ("GamePrice", verson);
				versonMap.Add ("quality", verson);
				versonMap.Add ("sameBuff", verson);
				versonMap.Add ("buffer", verson);
				versonMap.Add ("mission", verson);
				versonMap.Add ("boss", verson);
				versonMap.Add ("achieve", verson);
				versonMap.Add ("ui", verson);

		}
	
		public Dictionary<string,int> getMap ()
		{
		
				return versonMap;
		}
}
