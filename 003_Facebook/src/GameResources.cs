/*
 * Process-wide static storage for fight data, animation data and clips, and background and music
 * loading state; every member is a public static field, so all code shares one copy, and nothing
 * here resets it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameResources
{
	public static Dictionary<string,AnimBaseData> animBaseDatas;
		
    /// <summary>
    /// The arrays here have six slots, indexes 0 to 5, and each slot stays null until something
    /// assigns it.
    /// </summary>
    public static Dictionary<string,AttackData>[] attackDatas=new Dictionary<string, AttackData>[6];
		
	public static Dictionary<string,AnimData>[] animDatas=new Dictionary<string, AnimData>[6];
		
	public static AnimationClip[][] anims=new AnimationClip[6][];
	
	public static AnimationClip[] commonAnims;
		
	public static Dictionary<string,SuperSkillData> superSkillDatas=new Dictionary<string, SuperSkillData>();
	
	public static FightDataBase fightDataBase;

	public static GameObject background;
	public static string backgroundName;
	public static Dictionary<string,AudioClip> musics=new Dictionary<string,AudioClip>();
	public static string backgroundMusicName;
	public static bool backgroundLoaded=false;
	public static bool musicLoaded=true;
	public static float backgroundProgress=0.0F;
	public static WWW www;
	public static bool loaded=false;
}
