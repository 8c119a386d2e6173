/*
 * Adds a Block at this object's position, with its inspector range, to the fight scene's block
 * list.
 */
using UnityEngine;

public class AddBlock : MonoBehaviour {
    public float range;
    // Use this for initialization
    void Start () 
    {
        Block block = new Block();
        block.position = transform.position;
        block.range = range;

        FightSceneManager.instance.blocks.Add(block);
    }
	
}
