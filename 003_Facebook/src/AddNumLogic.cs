using UnityEngine;

/// <summary>
/// Count picker: the player chooses how many of a stack to use, from 1 to max. The value label
/// shows the count times showXi (the worth of one, e.g. 5 points a mood chip), or, for a part
/// being evolved, the evolve exp it would reach. Ok hands the count to AddNumObjectOk(int) of the
/// panel that holds the picker.
/// </summary>
public class AddNumLogic : MonoBehaviour
{
	public UILabel numLabel;
	public UILabel valueLabel;

	private int maxNum;
	private int xi;
	private Parts parts;
	private int num;

	public void init (int max, int showXi, Parts myParts)
	{
		maxNum = max;
		xi = showXi;
		parts = myParts;
		num = 1;
		initLabel ();
	}

	public void addClick ()
	{
		if (num < maxNum) {
			num++;
			initLabel ();
		}
	}

	public void reduceClick ()
	{
		if (num > 1) {
			num--;
			initLabel ();
		}
	}

	public void okClick ()
	{
		SendMessageUpwards ("AddNumObjectOk", num, SendMessageOptions.DontRequireReceiver);
		UITool.CloseUI (gameObject);
	}

	public void cancelClick ()
	{
		UITool.CloseUI (gameObject);
	}

	private void initLabel ()
	{
		numLabel.text = num + "/" + maxNum;
		if (parts != null) {
			valueLabel.text = (parts.evolveExp + num * xi) + "/" + parts.getEvolveExp ();
		} else {
			valueLabel.text = "+" + (num * xi);
		}
	}
}
