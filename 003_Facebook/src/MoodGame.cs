/*
 * Keeps a mood count for each name plus a shared "samename" pool, and uses them to check and pay
 * for raising a part's level. The requirement comes from maxLevelMoodNum at index total rarity
 * minus one. Raising a level spends the name's own count first and takes any shortfall from the
 * pool. When Logic.isUnion is nonzero, the requirement is multiplied by Constant.UMoodXi.
 */
using System.Collections.Generic;



public class MoodGame
{
	private Dictionary<string,int> moodMap = new Dictionary<string, int>();
	
	/// <summary>
	/// Both tables have ten entries indexed by rarity - 1, so rarity must be from 1 to 10. For
	/// example, rarity 3 needs 20 mood.
	/// </summary>
	public static int[] maxLevelprice = {1000,1000,1000,1000,1000,1000,1000,1000,1000,1000 };
	public static int[] maxLevelMoodNum = {5,10,20,30,40,50,60,70,80,90 };

	public void init()
	{
		// Adds the pool and each name with 0. A repeated name, or a second call, throws on the
		// duplicate key.
		List<string> nameList = Player.Instance.bufferDataManage.nameList;
		moodMap.Add("samename",0);
		for (int i = 0;i < nameList.Count;i ++)
		{
			moodMap.Add(nameList[i],0);
		}
	}
	
	public void addMood(string name,int value)
	{
        if (moodMap.ContainsKey(name))
        {
            // A known name gets its value replaced by a remove and a re-add. An unknown name
            // starts at value, or at 0 when value is negative.
            int tv = moodMap[name] + value;
            moodMap.Remove(name);
            moodMap.Add(name, tv);
        }
        else if (value >= 0) moodMap.Add(name, value);
        else moodMap.Add(name, 0);
	}
	
	public int getMoodNum(string name)
	{
		if (moodMap.ContainsKey(name))
		{
			return moodMap[name];
		}
		return 0;
	}
	
	public void updateMaxLevel(Parts part)
	{
		if (Logic.isUnion == 0) {
			// Example with rarity 2, which needs 10: if the own count is 12, 10 is taken from it,
			// leaving 2. If the own count is 4, the pool loses 10 - 4 = 6 and the own count drops
			// to 0.
			if (getMoodNum(part.getPersonName()) >= maxLevelMoodNum[part.getTotalRarity() - 1]) {
				addMood(part.getPersonName(),-maxLevelMoodNum[part.getTotalRarity() - 1]);
			} else {
				addMood("samename",-(maxLevelMoodNum[part.getTotalRarity() - 1] - getMoodNum(part.getPersonName())));
				addMood(part.getPersonName(),-getMoodNum(part.getPersonName()));
			}
		} else {
			if (getMoodNum(part.getPersonName()) >= (maxLevelMoodNum[part.getTotalRarity() - 1] * Constant.UMoodXi)) {
				addMood(part.getPersonName(),-maxLevelMoodNum[part.getTotalRarity() - 1] * Constant.UMoodXi);
			} else {
				addMood("samename",-(maxLevelMoodNum[part.getTotalRarity() - 1] * Constant.UMoodXi - getMoodNum(part.getPersonName())));
				addMood(part.getPersonName(),-getMoodNum(part.getPersonName()));
			}
		}//end else
	}
	
	public bool isUpdate(Parts part)
	{
		// Counts the pool together with the name's own mood, matching how updateMaxLevel spends
		// them.
		if( (getMoodNum(part.getPersonName()) + getMoodNum("samename")) >= maxLevelMoodNum[part.getTotalRarity() - 1])
		{ 
			return true;
		}
		return false;
	}
	
	public bool isUnionUpdate(Parts part)
	{
		if( (getMoodNum(part.getPersonName()) + getMoodNum("samename")) >= maxLevelMoodNum[part.getTotalRarity() - 1] * Constant.UMoodXi )
		{ 
			return true;
		}
		return false;
	}
	
	public Dictionary<string,int> getMoodMap()
	{
		return moodMap;
	}
	
	public int getLevelPrice(Parts part)
	{
		// At or above Constant.maxlevelParts no further level costs anything.
		if (part.getTotalRarity() >= Constant.maxlevelParts)
		{
			return 0;
		}
		return maxLevelprice[part.getTotalRarity() - 1];
	}
	
	public int getLevelMoodNum(Parts part)
	{
		if (part.getTotalRarity() >= Constant.maxlevelParts){
			return 0;
		}
		return maxLevelMoodNum[part.getTotalRarity() -1];
	}
	
	public int getLevelFMoodNum(Parts part)
	{
		// Returns the requirement of the previous rarity: rarity 3 gives maxLevelMoodNum[1], which
		// is 10. Rarity 1 has no previous rarity, so it returns 0.
		if (part.getTotalRarity() == 1) 
		{
			return 0;
		}
		return maxLevelMoodNum[part.getTotalRarity() -2];
	}
}
