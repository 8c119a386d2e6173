/*
 * Plain data for one super skill, filled by XmlSerializer from the superSkill table in
 * ResourceLoader and stored by id. The initialisers give defaults for fields the XML leaves out,
 * such as type Other, timeScale 1, currentCamera 1, and -1 for effectID and speedLineType.
 */
using UnityEngine;

public class SuperSkillData
{
    public string id;
    public string type = "Other";
    public float itweenTime;
    public float timeScale = 1;
    public string inputState;
    public string hiterInputState;
    public string invokeSkill;
    public float invokeTime;
    public string updateType;
    public string cameraCullingMask = "Everything";
    public int currentCamera = 1;
    public string cameraBaseTarget;
    public Vector3 cameraP;
    public string target;
    public Vector3 targetP;
    public int effectID = -1;
    public string effectTarget;
    public Vector3 effectP;
    public string attackerChangeState;
    public string defenderChangeState;
    public Vector3 hiterPosition = Vector3.zero;
    public int speedLineType = -1;
    public string cameraRotateAxis;
    public float cameraRotateAngle;
    public int fadeType;
    public bool scaleOne;
}
