/*
 * On-screen test buttons for actor building on this object. One sends CreateActor; the others pick
 * arm parts from the player's list and either send alpha or element changes or build a standalone
 * skin through PartsSkinCreator.
 */
using UnityEngine;

public class TestAvatar : MonoBehaviour
{
    int i = 0;

    void Start() 
    {

    }
    void Update()
    {
    }
    void OnGUI()
    {
        if (GUI.Button(new Rect(20, 20, 100, 50), "create"))
        {
            this.SendMessage("CreateActor");
        }

        if (GUI.Button(new Rect(20, 80, 100, 50), "change head alpha"))
        {
            Player pl = Player.Instance;

            Parts hat = pl.partsPlayer.getPartsList(Constant.PartsTYPE.ARM)[1];
			Debug.Log("aaaa");

            this.SendMessage("ChangeElementAlpha", hat);
        }
        if (GUI.Button(new Rect(20, 140, 100, 50), "change arm"))
        {
            Player pl = Player.Instance;
             int armCount = pl.partsPlayer.getPartsList(Constant.PartsTYPE.ARM).Count;
            // The counter i, shared by both arm buttons, cycles through the arm list; with 3 arms,
            // presses pick 0, 1, 2, 0 and so on.
            Parts arm = pl.partsPlayer.getPartsList(Constant.PartsTYPE.ARM)[i++ % armCount];

            this.SendMessage("ChangeElement", arm);
        }

        if (GUI.Button(new Rect(20, 200, 100, 50), "create part"))
        {
            Player pl = Player.Instance;
            int armCount = pl.partsPlayer.getPartsList(Constant.PartsTYPE.ARM).Count;
            Parts arm = pl.partsPlayer.getPartsList(Constant.PartsTYPE.ARM)[i++ % armCount];

            PartsSkinCreator pc = this.gameObject.GetComponent<PartsSkinCreator>();
            pc.CreateSkin(arm, "ngui", null);
        }
    }
}
