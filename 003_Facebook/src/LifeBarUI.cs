/*
 * Draws a life bar in three layers: the front shows current hp, the center fades out the previous
 * fill, and the back shows the next colour underneath. Boss bars are split into phases coloured
 * from a table that is parsed once from warLifeColors and kept in a static list shared by all
 * instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class LifeBarUI : MonoBehaviour
{
	public UISprite frontBar;
	public UISprite centerBar;
	public UISprite backBar;
	public UISprite edgeLight;

	void Update()
	{
		if(centerBar.alpha > 0)
		{
			// Dividing by timeScale keeps the fade near half a second of real time.
			centerBar.alpha -= Time.deltaTime/Time.timeScale/0.5f;
		}
	}

	public static List<BossHpColor> bhcs;
	public List<BossHpColor> BossHpColors
	{
		get
		{
			if (bhcs==null)
			{
				bhcs = new List<BossHpColor>();
				// Entries are separated by '|' and each is hp,r,g,b; an hp of MAX maps to
				// int.MaxValue.
				string[] colors = GameResources.fightDataBase.warLifeColors.Split('|');
				foreach(var a in colors)
				{
					string[] hpColor = a.Split(',');
					int hp;
					if(hpColor[0] == "MAX")
					{
						hp = int.MaxValue;
					}
					else
					{
						hp = int.Parse(hpColor[0]);
					}
					BossHpColor bb = new BossHpColor(hp,new Color32(byte.Parse(hpColor[1]),byte.Parse(hpColor[2]),byte.Parse(hpColor[3]),255));
					bhcs.Add(bb);
				}
			}
			return bhcs;
		}
	}

	public void updateHpUI(int currentHp,int totalHp,int type,bool isBoss)
	{
		if(!gameObject.activeSelf)
		{
			return;
		}
		int phases = 1;
		if(isBoss)
		{
			// Finds the first entry after index 0 whose hp is below totalHp; the phase count is
			// the number of entries from there to the end.
			for(int i=1;i<BossHpColors.Count;i++)
			{
				if(totalHp>BossHpColors[i].hp)
				{
					phases = BossHpColors.Count - i;
					break;
				}
			}
		}
		totalHp /= phases;
		int ai = BossHpColors.Count;
		int pi = 0;
		for(int i=phases-1;i>=0;i--)
		{
			if(currentHp>=totalHp*i)
			{
				// For example, with 5 colours and phase 0, pi is 3, so the front uses entry 3 and
				// the back uses entry 4. A black next colour hides the back bar.
				pi = ai - i - 2;
				frontBar.color = BossHpColors[pi].color;

				if(BossHpColors[pi+1].color == Color.black)
				{
					backBar.gameObject.SetActive(false);
				}
				else
				{
					backBar.gameObject.SetActive(true);
					backBar.color = BossHpColors[pi+1].color;
					backBar.fillAmount = 1;
				}
				currentHp -= totalHp*i;
				break;
			}
		}
		float fillAmount = (float)currentHp/(float)totalHp;
		if(fillAmount < 0)
		{
			fillAmount = 0;
		}else if(fillAmount >1)
		{
			fillAmount = 1;
		}
		// The center bar keeps the old fill and colour at full alpha, then fades out, showing the
		// chunk just lost.
		centerBar.fillAmount = frontBar.fillAmount;
		centerBar.alpha = 1;
		centerBar.color = frontBar.color;
		frontBar.fillAmount = fillAmount;
		
		if(fillAmount <= 0)
		{
			edgeLight.gameObject.SetActive(false);
		}else
		{
			edgeLight.gameObject.SetActive(true);
			edgeLight.color = Color.white;
			edgeLight.transform.localPosition = frontBar.transform.localPosition+Vector3.right*(frontBar.width*fillAmount+7);
		}

	}

	public class BossHpColor
	{
		public int hp;
		public Color color;
		public BossHpColor(int hp,Color color)
		{
			this.hp = hp;
			this.color = color;
		}
	}
}
