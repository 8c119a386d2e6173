/*
 * Shows a single part's skin under this object: CreateSkin first destroys every descendant through
 * delete, then has the shared PartSkinLoader load the part alone here and applies the angles
 * iconTrans gives.
 */
using System;
using UnityEngine;

public class PartsSkinCreator : MonoBehaviour
{
    public void CreateSkin(Parts part, string layers, IconTrans iconTrans)
    {
        this.delete();
        PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ALONE, this.gameObject, null, part, layers, iconTrans);
        this.gameObject.transform.localEulerAngles = iconTrans.getParentAngles(part);
    }
    //外部调的方法
    public void delete()//删除另外装备的方法
    {
        Transform[] tfs = this.GetComponentsInChildren<Transform>();
        foreach (Transform tf in tfs)
        {
            if (tf.gameObject != this.gameObject)
            {
                UnityEngine.Object.Destroy(tf.gameObject);
            }
        }
    }
}
