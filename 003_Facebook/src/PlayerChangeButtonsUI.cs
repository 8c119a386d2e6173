/*
 * Holds the robot-switch buttons, indexed by actor ID. They stay hidden until SetIcons shows one
 * per actor, which it does only when there are at least two actors. SetSelect marks the chosen
 * button as fighting and clears that mark on the others.
 */
using UnityEngine;

public class PlayerChangeButtonsUI : MonoBehaviour {
	public System.Collections.Generic.List<PlayerChangeButton> buttons;

	int selectId = 0;

	void Awake()
	{
		foreach(var a in buttons)
		{
			a.gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CDTimeAll()
	{
		foreach(var a in buttons)
		{
			a.ShowCDTime();
		}
	}

	public void SetIcons(System.Collections.Generic.List<ActorController> actors)
	{
		if(actors.Count<=1)
		{
			return;
		}
		Debug.LogError("set actors");
		foreach(var a in actors)
		{
			buttons[a.ID].gameObject.SetActive(true);
			buttons[a.ID].SetIcon(a.actor.weaponType);
		}
		SetSelect(selectId);
	}

	public void SetSelect(int id)
	{
		foreach(var a in buttons)
		{
			if(a.id == id)
			{
				buttons[id].SetFight();
				selectId = id;
			}
			else
			{
				// Buttons are looked up by their own id, so each id must equal its list position.
				buttons[a.id].CloseFightOnly();
			}
		}
	}
}
