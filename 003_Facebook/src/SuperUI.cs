/*
 * Drives the super-energy bars and the power-point fly effect. Start records each bar's width at
 * its full value, and later calls scale those widths by a fraction clamped to 0 to 1.
 */
using UnityEngine;

public class SuperUI : MonoBehaviour {

    public UISprite superEnergy;
    public UISprite superTime;
    public UISprite arrow;
    public PowerPointFly ppf;
    public Transform target;
	public GameObject full;
	
	int superEnergyWidth;
	int superTimeWidth;
	int arrowWidth;
	
	void Start()
	{
		superEnergyWidth = superEnergy.width;
		superTimeWidth = superTime.width;
		arrowWidth = arrow.width;
	}
	
	public void FlyInSuper()
	{
		this.animation["uiInOutSuper"].speed = 1;
		this.animation.Play("uiInOutSuper");
	}
	public void FlyOutSuper()
	{
		this.animation.Play("uiInOutSuper");
		// Playing from the end at speed -1 runs the fly-in animation backwards.
		this.animation["uiInOutSuper"].normalizedTime = 1;
		this.animation["uiInOutSuper"].speed = -1;
	}
	
	public void ShowFull(Vector3 p)
	{
		Instantiate(full, p + Vector3.forward, Quaternion.identity);
		AudioManager.PlaySoundOnce("Sound103_nengliangman");
	}
    public void SuperEnergyAdd(float n)
    {
        if (n > 1) n = 1;
        else if (n < 0) n = 0;
        // For example, a recorded width of 200 at n = 0.5 gives 100; the arrow gets the same
        // scaling minus 10.
        superEnergy.width = (int)(superEnergyWidth * n);
		arrow.width = (int)(arrowWidth * n) - 10;
    }
	
	public void SuperTime(float n)
	{
		if(n>1)n=1;
		else if(n<0)n=0;
		
		// The time bar shrinks as n rises and is empty at 1.
		superTime.width = (int)(superTimeWidth * (1-n));
		
	}
	
    public void AddPowerPoint(Vector3 v)
    {
        Vector3 t1 = UICamera.mainCamera.WorldToScreenPoint(v);
        Debug.Log(v + "  " + t1);
        // The target is set on the template before cloning so that the clone carries it.
        ppf.p = target;
        GameObject s = Instantiate(ppf.gameObject, v, Quaternion.identity) as GameObject;
        s.transform.parent = this.transform;
        s.transform.localScale = Vector3.one;
        s.SetActive(true);
    }
}
