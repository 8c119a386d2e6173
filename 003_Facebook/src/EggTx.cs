/*
 * Turns the egg-burst effects on and off and passes animation events on to the scene's egg
 * controllers. Start finds those controllers according to TeacherData.screen.
 */
using UnityEngine;

public class EggTx : MonoBehaviour
{
	public GameObject tx1;
	public GameObject tx2;
	
	private GameObject egg2D;
	private GameObject egg3D;
	
	
	// Use this for initialization
	public void Start ()
	{
		if(TeacherData.screen.Equals("warEgg"))
		{
			egg2D = GameObject.Find("egg2D");
			egg3D = GameObject.Find("edd3D");
		}
		else if (TeacherData.screen.Equals("partsReward"))
		{
			egg2D = GameObject.Find("PartReward2D");
			// On the parts-reward screen, one object takes both the 2D and the 3D events.
			egg3D = egg2D;
		}
		else if (TeacherData.screen.Equals("war"))
		{
			// On the war screen only egg2D is set, so dhTxStart does nothing there.
			egg2D = FightSceneManager.instance.ui.endUI.pveEndPanel.gameObject;
		}
	}
	
	public void OpenTx()
	{
		UITool.OpenUI(tx1);
		UITool.OpenUI(tx2);
		AudioManager.StopSound("Sound42_3Dnengliangchixu");
		AudioManager.PlaySoundOnce("Sound43_danbaozha");
		
	}
	
	public void closeTx()
	{
		UITool.CloseUI(tx1);
		UITool.CloseUI(tx2);
		
	}
	
	public void dhTxStart()
	{
		// The null checks cover screens where a controller was not found.
		if(egg3D != null)
		{
			egg3D.SendMessage("openTx");
		}
	}
	
	public void dhTxWhiteStart()
	{
		if(egg2D != null)
		{
			egg2D.SendMessage("openWhite");
		}
	}
}
