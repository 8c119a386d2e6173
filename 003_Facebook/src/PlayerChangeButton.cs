/*
 * One button for switching the active robot. Click queues a ChangePlayer input with this button's
 * id only when it is clickable, off cooldown, not paused and input is allowed. ShowCDTime starts a
 * cooldown that Update counts down with fight time while shrinking the cover. When the cooldown
 * ends, a short white flash plays and the button becomes clickable again. A button marked dead
 * stops updating.
 */
using UnityEngine;

public class PlayerChangeButton : MonoBehaviour {
	public UISprite icon;
	public UISprite cover;
	public UISprite flash;
	public UISprite hp;
	public int id = 0;
	public GameObject fight;
	public GameObject die;
	
	float cdTime = 0;
	bool flashed = true;
	bool clickAble;

	// Use this for initialization
	void Start () {
		SetClickAble(true);
		cover.fillAmount = 0;
		cover.color = new Color32(56, 56, 56, 255);
		flash.color = Color.clear;
		SetHp (1);
	}

	// Update is called once per frame
	void Update () {
		if(die.activeSelf)
		{
			return;
		}

		if(cdTime>0)
		{
			cdTime -= FightTimeManager.instance.DetalTime;
			// The cover fill runs from 1 at the start of the cooldown down to 0.
			cover.fillAmount = cdTime/GameResources.fightDataBase.playerChangeCDTime;
		}
		else if(!flashed)
		{
			flash.color = Color.white;
			flash.transform.localScale = Vector3.one;
			TweenColor.Begin(flash.gameObject,0.2f,Color.clear);
			TweenScale.Begin(flash.gameObject,0.2f,Vector3.one*5);
			flashed = true;
			SetClickAble(true);
		}
	}

	public void Click()
	{
		if (!clickAble){return;}
		if(cdTime>0)
		{
			return;
		}
		if(FightSceneManager.instance.gamePause)
		{
			return;
		}
		if(!PlayerInput.instance.CanInput())
		{
			return;
		}
		PlayerInput.instance.robot.InputCache(ActorController.INPUT_TYPE.ChangePlayer,id);
	}

	public void ShowCDTime()
	{
		// A button that is already locked or cooling down ignores a new cooldown request.
		if(!clickAble){return;}
		flashed = false;
		SetClickAble(false);
		cdTime = GameResources.fightDataBase.playerChangeCDTime;
	}

	public void SetClickAble(bool clickAble)
	{
		this.clickAble = clickAble;

		if(clickAble)
		{
			cover.fillAmount = 0;
		}
		else
		{
			cover.fillAmount = 1;
		}
	}

	public void SetIcon(string weapon)
	{
		icon.spriteName = "icon_"+weapon.ToLower();
		cover.spriteName = "icon_" + weapon.ToLower();
	}

	public void SetHp(float hpScale)
	{
		hp.fillAmount = hpScale;
	}

	public void SetFight()
	{
		UITool.OpenUI (fight);
		UITool.CloseUI (die);
	}

	public void setDie()
	{
		UITool.OpenUI (die);
		cover.fillAmount = 1;
		UITool.CloseUI (fight);
	}

	public void CloseFightOnly()
	{
		if (fight.activeSelf)
		{
			UITool.CloseUI (fight);
		}
	}
}
