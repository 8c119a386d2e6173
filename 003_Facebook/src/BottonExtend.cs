using UnityEngine;

/// <summary>
/// One button of the assemble parts grid, built by AssembleIcon. It shows its part's level and,
/// for stacked parts (EXP, SAMEPART), how many are left; pressing it previews the part on the robot
/// through the Logic object (clickLogic / clearClickLogic with its index mySelect) and passes the
/// press to the grid it sits in (aconPress: the pressed button becomes the grid's choice, which a drop
/// uses) and, while its content is open, the release (aconRelease: tap for the part's content, long
/// press for its loss view). Dragging it is done by the MyDragDropItem on the same button.
/// </summary>
public class BottonExtend : MonoBehaviour
{
	public GameObject logic;
	public int mySelect;
	/// <summary>A long press may show the part's loss view (only ordinary parts).</summary>
	public bool isShowLoss;
	public UILabel levelLabel;
	public UILabel numLabel;

	private Parts dragPart;
	// set by initUI (part buttons); a colour button gets no initUI and opens no content view
	private bool isCont;

	public void initUI (Parts parts, bool myIsCont, string level)
	{
		dragPart = parts;
		isCont = myIsCont;
		if (myIsCont) {
			UITool.OpenUI (levelLabel.gameObject);
			levelLabel.text = level;
		} else {
			UITool.CloseUI (levelLabel.gameObject);
		}
		initPartsNum (parts);
	}

	/// <summary>
	/// Stacked parts show the count not yet used on this screen (tempPartsNum).
	/// </summary>
	public void initPartsNum (Parts parts)
	{
		if (parts.type == Constant.PartsTYPE.EXP || parts.type == Constant.PartsTYPE.SAMEPART) {
			UITool.OpenUI (numLabel.gameObject);
			numLabel.text = "x" + parts.tempPartsNum;
		} else {
			UITool.CloseUI (numLabel.gameObject);
		}
	}

	public Parts getDragPart ()
	{
		return dragPart;
	}

	public void openDrag ()
	{
		setDrag (true);
	}

	public void closeDrag ()
	{
		setDrag (false);
	}

	private void setDrag (bool open)
	{
		MyDragDropItem item = GetComponent<MyDragDropItem> ();
		if (item != null) {
			item.enabled = open;
		}
	}

	public void openCont ()
	{
		isCont = true;
	}

	public void closeCont ()
	{
		isCont = false;
	}

	/// <summary>
	/// Brings the button back to its size in the grid after a drag of the teaching, which leaves
	/// the dragged button at its drag size.
	/// </summary>
	public void dragDown ()
	{
		Vector3 v = transform.localScale;
		v.x = 1f;
		v.y = 1f;
		transform.localScale = v;
	}

	void OnPress (bool isPressed)
	{
		AssembleIcon icon = NGUITools.FindInParents<AssembleIcon> (gameObject);
		if (isPressed) {
			if (icon != null) {
				icon.aconPress ();
			}
			logic.SendMessage ("clickLogic", mySelect, SendMessageOptions.DontRequireReceiver);
		} else {
			if (isCont && icon != null) {
				icon.aconRelease ();
			}
			logic.SendMessage ("clearClickLogic", SendMessageOptions.DontRequireReceiver);
		}
	}
}
