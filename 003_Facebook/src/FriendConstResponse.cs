/*
 * Updates level, cup and isGive on known friends from the CMD_FRIEND_CONT reply, then rebuilds
 * friendlist from friendMap in ascending cup order, increments Load.count and clears
 * Load.isSendMessage.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendConstResponse : GameResponse
{
	private Dictionary<string,Friend> friendMap; 
	private List<Friend> list;
	private string id;
	private bool isAdd;
	public FriendConstResponse()
	{
		
	}
	
	public override short CommandID()
	{
		return CmdID.CMD_FRIEND_CONT;
	}
	
	protected override void DecodeBody(IGameInput input)
	{
		friendMap = Player.Instance.friendMap;;
		list = Player.Instance.friendlist;
		int getLength= input.GetInt();
		for(int i=0; i<getLength; ++i)
		{
			id = input.GetString();
			// An unknown id still consumes two ints and a byte, the same layout as the known
			// branch, so the next id is read from the right place.
			if(friendMap.ContainsKey(id))
			{
				Friend friend = friendMap[id];
				friend.level = input.GetInt();
				friend.cup = input.GetInt();
				if(input.GetByte() == 0){
					friend.isGive = false;
				}else{
					friend.isGive = true;
				}
			}
			else
			{
				//为了不报错，正常情况不会有此问题
				input.GetInt();
				input.GetInt();
				input.GetByte() ;
			}
		}
		Logic();
	}

	/// <summary>
	/// Inserts before the first friend with a strictly larger cup: cups [10, 20] plus 15 give [10,
	/// 15, 20], and cups [10, 20] plus 20 give [10, 20, 20].
	/// </summary>
	private void addList(Friend friend){
		isAdd = false;
		for(int i = 0; i < list.Count; i++){
			if(friend.cup < list[i].cup){
				isAdd = true;
				list.Insert(i, friend);
				break;
			}
		}
		if(!isAdd){
			list.Add(friend);
		}
	}
	
	protected override void Logic()
	{
		list.Clear();
		foreach(Friend friend in friendMap.Values){
			addList(friend);
		}
		Load.isSendMessage = false;
		Load.count ++;
	}
}
