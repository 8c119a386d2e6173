/*
 * Switches a bonus entry between its normal and grayed background, and sends clicks to the
 * illustration along with this button's id.
 */
using UnityEngine;
public class BonusButton : MonoBehaviour {
	public Illustration illustration;
	public int id;
	public GameObject normalBack;
	public GameObject grayBack;
	public UILabel bonus;
	public void ButtonClick(){
		illustration.GetBonus(id);
	}
	public void ChangeGray(bool gray){
		if(gray){
			grayBack.SetActive(true);
			normalBack.SetActive(false);
		}else{
			grayBack.SetActive(false);
			normalBack.SetActive(true);
		}
	}
}
