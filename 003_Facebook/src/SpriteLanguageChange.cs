/*
 * On Awake, swaps this sprite's atlas for a language-specific label atlas: Spanish and Chinese
 * have their own atlases, and every other language uses English. SpritWH runs after the swap.
 */
using UnityEngine;

[RequireComponent (typeof(UISprite))]
public class SpriteLanguageChange : MonoBehaviour {

	private const string languageUri = "UI/UI/label/";
	
	void Awake()
	{
			//语言判断
		string la = Localization.instance.currentLanguage;
		string latext;
		if(la.Equals("Spanish")){
			latext = "sp/labelsp";
		}else if(la.Equals("Chinese")){
			latext = "ch/labelcn";
		}else{
			latext = "en/labelen";
		}
		
		//图层替代
		UISprite sp = this.GetComponent<UISprite>();
		sp.atlas = Resources.Load(languageUri + latext, typeof(UIAtlas)) as UIAtlas;
		sp.SpritWH();
	}
}
