/*
 * Clicking tells the map whether the own side is selected, then refreshes this panel and its
 * paired one.
 */
using UnityEngine;

public class UnionWarFightPanel : MonoBehaviour
{
    public bool own;

    public UnionWarFightPanel other;

    void Start()
    {
        SetBj();
    }

    public void Click()
    {
        UnionWarMap.map.SelectOwnPanel(own);
        SetBj();
        other.SetBj();
    }

    public void SetBj()
    {
    }
}
