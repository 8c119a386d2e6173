/*
 * Shows one random loading picture and its localized tip; the loop avoids the previous index, and
 * the first run forces index 1.
 */
using UnityEngine;

public class normalLoad : MonoBehaviour {
	public UISprite[] sprite;
	public UILabel normalTips;
	private static int lastIndex = -1;
	void Awake(){
		int index;
		do
		{
			index = GetLoadingIndex();
		}while(index == lastIndex);
		if(PlayerPrefs.GetInt("fristIndex",0)==0)
		{
			PlayerPrefs.SetInt("fristIndex",1);
			index = 1;
		}
		lastIndex = index;
		sprite[index].gameObject.SetActive(true);
		normalTips.text = Localization.Localize("loadingtext" + (index+1));
	}

	/// <summary>
	/// Weighted pick by home level: below 11, row 0 sums to 400, so 0–299 give indexes 0–2, 300–399
	/// give 3 and 4, and 5 never comes up.
	/// </summary>
	private int GetLoadingIndex()
	{
		int[][] probability = {
				                new int[]{100, 100, 100,  50,   50,   0},
							    new int[]{100, 100, 100, 100,  100,   0},
							    new int[]{20,  20,  20,  100,  100, 100 }};
		
		int prob;
		if(Player.Instance.levelHome < 11){
			prob = 0;
		}else if(Player.Instance.levelHome < 17){
			prob = 1;
		}else{
			prob = 2;
		}
		
		int[] iprob = probability[prob];
		int sum = 0;
		foreach(int p in iprob){
			sum+=p;
		}
		int v = Random.Range(0, sum);
		int s = 0;
		int i = 0;
		foreach(int p in iprob){
			s+=p;
			if(v<s)
				return i;
			++i;
		}
		return i;
	}
}
