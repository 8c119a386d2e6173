/*
 * Holds an owned stack of one berg, copied from its BergData, with num as the stack size. addNum
 * clamps the count at zero and, on reaching zero, removes this id from
 * Player.Instance.bergGame.bergMap. Two helpers derive a short key and a localized title.
 */
using UnityEngine;

public class Berg {

	public int id;
	public int level;
	public int type;
	public int value;
	public int fuseNum;
	public int fuseMoney;
	public int fraction;
	public string picture;
	public int num;

    public Berg() { }

    /// <summary>
    /// A negative v subtracts: num 3 with v of -5 gives -2, which is clamped to 0, so the entry is
    /// removed.
    /// </summary>
    public void addNum(int v)
    {
        num += v;
        if (num < 0) 
        {
            num = 0;
        }
        if (num == 0) 
        {
            Player.Instance.bergGame.bergMap.Remove(id);
        }
    }

    public string getName()
    {
        // The hundreds digit picks the letter and the last two digits follow it, so id 215 gives
        // c15; ids of 400 or more all take e.
        if (id / 100 == 0) {
            return "a" + id % 100;
        } else if(id/100 == 1) {
            return "b" + id % 100;
        } else if(id/100 == 2) {
            return "c" + id % 100;
        } else if(id/100 == 3) {
            return "d" + id % 100;
        }
        return "e" + id % 100;
    }

    public string bergName()
    {
        string secretBerg = Localization.instance.Get("secretbergname");
        string t = string.Empty;
        // Types 0 to 3 map to the atk, def, crit and hp strings. Any other type leaves the stat
        // empty in the formatted title.
        if (type == 0)
        {
            t = Localization.instance.Get("atk");
        }
        else if (type == 1)
        {
            t = Localization.instance.Get("def");
        }
        else if (type == 2)
        { 
            t = Localization.instance.Get("crit");
        }
        else if (type == 3)
        {
            t = Localization.instance.Get("hp");
        }

         string s =  string.Format(secretBerg, t, level.ToString());

        return s;
    }
}
