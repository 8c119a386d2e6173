/*
 * Builds a robot's visible body under root. For each of the robot's parts, it copies a matching
 * template found by name under partsRoot, or asks PartSkinLoader to load the part when no name
 * matches. It then adds the weapon-type clips and the common clips to this object's Animation.
 * Start must have run, or root must already be set, before CreateRobot, because only Start falls
 * back to this game object.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("RobotWar/FightScene/InitFightParts")]
public class InitFightParts : MonoBehaviour {

    [HideInInspector]
    public Constant.WeaponTYPE weaponType;

    public GameObject root;

    // Use this for initialization
    public void Start () {
        if (root == null)
        {
            root = gameObject;
        }
    }

    public void CreateRobot(Robot robot, GameObject partsRoot)
    {
        // Passing true includes inactive transforms, so hidden templates are still found.
        Transform[] tfs = partsRoot.GetComponentsInChildren<Transform>(true);
        bool hasParts;
        

        foreach (Parts parts in robot.getPartsMap().Values)
        {
            hasParts = false;
            // The loop does not stop at the first match, so every transform whose name equals the
            // part's full name is copied.
            foreach (Transform tf in tfs)
            {
                if (tf.name == parts.getFullName())
                {
                    hasParts = true;
                    GameObject instant = Instantiate(tf.gameObject) as GameObject;
                    instant.name = tf.name;
                    instant.transform.parent = root.transform;
                    SkinnedMeshRenderer[] smrs = instant.GetComponentsInChildren<SkinnedMeshRenderer>();
                    // Collected after the copy is parented, so the list also holds the copy's own
                    // transforms.
                    Transform[] children = root.GetComponentsInChildren<Transform>(true);

                    foreach (SkinnedMeshRenderer smr in smrs)
                    {
                        smr.updateWhenOffscreen = true;
                        List<Transform> childList = new List<Transform>();
                        Transform[] trans = smr.bones;
                        // Each bone is rebound to the first transform under root with the same
                        // name; a bone with no match is dropped, which makes the bones array
                        // shorter.
                        foreach (Transform t in trans)
                        {
                            foreach (Transform c in children)
                            {
                                if (c.name != t.name) continue;
                                childList.Add(c);
                                break;
                            }
                        }

                        smr.bones = childList.ToArray();	
                    }
                }
            }
            if (!hasParts)
            {
                PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, root, robot, parts);
            }
        }

        // Clips go on this object's Animation, which may differ from root.
        Animation animation = this.GetComponent<Animation>();
        foreach (AnimationClip ac in GameResources.anims[(int)weaponType])
        {
            animation.AddClip(ac, ac.name);
        }

        foreach (AnimationClip ac in GameResources.commonAnims)
        {
            animation.AddClip(ac, ac.name);
        }
    }
}
