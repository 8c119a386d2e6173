/*
 * Relays between the 2D reward panel and the 3D printer scene. Start renames the two children so
 * other scripts can find them by name; PrintConcol looks up "PartReward2D". Awake and Start set
 * TeacherData.screen, and each public method forwards one SendMessage to reward3D, or to reward2D
 * for init.
 */
using UnityEngine;

public class PartsRewardLogic : MonoBehaviour {

    public GameObject reward2D;
    public GameObject reward3D;
    void Awake()
    {
        TeacherData.screen = "partsReward";
    }
	// Use this for initialization
	void Start () {
        TeacherData.screen = "partsReward";
        reward2D.name = "PartReward2D";
        reward3D.name = "3dprinter";
        // The 3D scene stays hidden until openReward3D is called from a draw handler.
        UITool.CloseUI(reward3D);
    }
    /**初始化 */
    public void init()
    {
      reward2D.SendMessage("myinit");
    }
    /**关闭3d地图 */
    public void closeReward3D()
    {
        UITool.CloseUI(reward3D);
    }
    public void openReward3D()
    {
        UITool.OpenUI(reward3D);
    }
    /**打开抽取动画 */
    public void openRewardDh()
    {
        reward3D.SendMessage("openConcel");
    }
    /**当动画完成 打开特效 */
    public void closeRewardDh()
    {
        reward3D.SendMessage("stopConcel");
    }
    /**当动画结束关闭动画 */
    public void stopConcelDH()
    {
        reward3D.SendMessage("stopConcelDH");
    }
    /**打开egg */
    public void openEgg()
    {
        reward3D.SendMessage("OpenEgg");
    }
}
