/*
 * Shows a name and its rmb amount in one row.
 */
using UnityEngine;

public class RedContItem : MonoBehaviour
{

    public UILabel name;
    public UILabel num;
    
    public void init(RedCont redCont)
    {
        name.text = redCont.name;
        num.text = redCont.rmb.ToString();
    }

}
