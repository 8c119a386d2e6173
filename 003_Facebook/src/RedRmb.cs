/*
 * Represents one red packet in the guild chat. init reads the claim entries from the input and
 * keeps them ordered from the highest amount down. getRed handles a claim attempt: it either sends
 * the claim to the server or passes it to the chat window, depending on connection and state.
 */
using System.Collections.Generic;
using UnityEngine;

public class RedRmb 
{
    
	public long sendUid;
	public string name;
	public List<RedCont> contList=new List<RedCont>();
	public int endtime;
	public int myrmb;
	public byte state;
    public int job = 1;  //玩家职业  1.帝国 2.家族 3.副族长 4.族长 100.族长推荐为副族长权限
    public bool showRewardUI;       //是否读取过已经打开的红包

	public RedRmb(){ 
	}
    public void init(IGameInput input)
    {
        contList.Clear();
        // Input layout: a count, then for each entry a name string and an amount int, read in that
        // order.
        int total = input.GetInt();
        for (int i = 0; i < total; i++)
        {
            RedCont cont = new RedCont();
            cont.name = input.GetString();
            cont.rmb = input.GetInt();
            addRedCont(cont);
        }
    }//end fun

    private void addRedCont(RedCont cont)
    {
        for (int i = 0; i < contList.Count; i++)
        {
            // Inserts before the first entry whose amount is not above the new one, so an equal
            // amount goes first. For example, 5 into [9,5,2] gives [9,5(new),5,2].
            if (cont.rmb >= contList[i].rmb)
            {
                contList.Insert(i, cont);
                return;
            }
        }
        contList.Add(cont);
    }

    //领取红包
    public void getRed() 
    {
        GameObject talkUI=GameObject.Find("UnionTalkUI(Clone)");
        
        // Without a guild, tip 3 is shown and nothing else happens.
        if (Player.Instance.myunion.myUnion == null)
        {
            UITool.addTishiUnion(3);
            return;
        }
        
        if (BeelzebubRpcClient.getIsNet()){
            // Online, any state other than 3 opens the packet UI and sends the claim, but only if
            // the chat window exists. State 3 shows tip 22.
            if(state != 3){
                if(talkUI!=null){
                    talkUI.GetComponent<UnionTalkManage>().clickRedRmb();
                    UnionMessage.INSTANCE.sendGiveRed(sendUid);
                }
                      
            }else{
                UITool.addTishiUnion(22);
            }
        }
        else{
            // Offline, every state other than 3 sends RedBoxItemClick to the chat window when it
            // is found.
            if (state == 0) {
                if (GameObject.Find("UnionTalkUI(Clone)") != null)
                {
                    GameObject.Find("UnionTalkUI(Clone)").SendMessage("RedBoxItemClick", this);
                }
            }else if(state != 3){
                if (GameObject.Find("UnionTalkUI(Clone)") != null)
                {
                    GameObject.Find("UnionTalkUI(Clone)").SendMessage("RedBoxItemClick", this);
                }
            }else{
                UITool.addTishiUnion(22);
            }
        }

    }
}
