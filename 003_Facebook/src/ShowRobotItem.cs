/*
 * One row in the showcased-robot list. SetItem binds it to a robot and index; a click deselects
 * the previously clicked row through the static onlyBack, selects this one and tells the scene
 * which index to show.
 */
using UnityEngine;

public class ShowRobotItem : MonoBehaviour {

    public static ShowRobotItem onlyBack;

    public ShowRobotScene instance;

    public int id;

    public string playerName;
    public UILabel numLabel;
    public UILabel nameLabel;
    public UISprite numSprite;
    public UISprite backSprite;

    ShowRobot robot;
    

    public void SetItem(int id, ShowRobot r)
    {
        this.robot = r;

        SetSelected(false);

        this.id = id;
        playerName = robot.name;
        
        // Rows are numbered from 1 while id stays zero-based, so id 0 shows No.1.
        numLabel.text = "No." + (id+1);
        nameLabel.text = playerName;
    }

    public void ClickItem()
    {
        // onlyBack keeps at most one row highlighted across all rows.
        if (onlyBack != null)
        {
            onlyBack.SetSelected(false);
        }
        SetSelected(true);
        onlyBack = this;
        instance.ClickItem(id);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            numSprite.spriteName = "4";
            backSprite.spriteName = "6";
        }
        else
        {
            numSprite.spriteName = "5";
            backSprite.spriteName = "3";
        }

    }

}
