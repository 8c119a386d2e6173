/*
 * Opens the 3D treasure box when Egg2DUI allows a click. It disables the box's collider, hides
 * drag and plays "baoxiang02". Update waits for that animation to finish, then closes the white
 * overlay and reopens the arrow.
 */
using UnityEngine;

public class EggUI : MonoBehaviour
{
	
	public Material[] m;
	public GameObject box1;
	public GameObject box2;
	
	GameObject egg2D;
	Egg2DUI egg2DUI;
	GameObject drag;
	private bool isDH;
	private AnimPlayer animPlayer;
	// Use this for initialization
	void Start ()
	{
		egg2D = GameObject.Find("egg2D");
		egg2DUI = egg2D.GetComponent<Egg2DUI>();
		drag = GameObject.Find("drag");
	}
	
	public void clickEgg()
	{
		DoOpenEgg(false);
	}
	
	public void DoOpenEgg(bool isAd)
	{
		if (egg2DUI.eggclickNum(isAd))
		{
			clickEggLogic();
			egg2DUI.closeJian();
		}
	}
	
	public void changeMesh(int num)
	{
		// num must be a valid index into m; both boxes get the same material.
		box1.renderer.material = m[num];
		box2.renderer.material = m[num];
	}
	public void clickEggLogic()
	{
		UITool.CloseUI(drag);
		BoxCollider bc = this.gameObject.GetComponent<BoxCollider>();
		// Turning off the collider blocks repeat clicks while the box animation plays.
		bc.enabled = false;
		animPlayer = this.gameObject.GetComponentInChildren<AnimPlayer>();
		animPlayer.PlayAnim("baoxiang02");
		isDH = true;
	}
	
	void Update()
	{
		if (isDH && animPlayer.isNameAndOver("baoxiang02"))
		{
			egg2D.SendMessage("closeWhite");
			egg2DUI.openJian();	
			isDH = false;
		}
	}
}
