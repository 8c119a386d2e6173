/*
 * Keeps the player's notices twice: noticeMap, keyed by id, is the lookup used everywhere, and
 * noticeList is the display order built by initNoticeList. readNotice and deleteNotice remove
 * entries from both collections. The flag queries scan only the list, so they see nothing until
 * initNoticeList has run.
 */
using System.Collections.Generic;

public class NoticeManage
{
    public List<Notice> noticeList=new List<Notice>();
    public Dictionary<long, Notice> noticeMap = new Dictionary<long, Notice>();
    public NoticeManage()
    {
    
    }
	public byte isNewNotify()
	{
		for(int i=0;i<this.noticeList.Count;i++)
		{
			if(this.noticeList[i].isNew==1)
			{
				return 1;
			}
		}
		return 0;
	}
	
	public bool isAttackNotice()
	{
		for(int i=0;i<this.noticeList.Count;i++)
		{
			if(this.noticeList[i].type==2)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool isNotifyTishi()
	{
		for(int i=0;i<this.noticeList.Count;i++)
		{
			if(this.noticeList[i].isRead==0)
			{
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Reads only the first notice of the given type; the break also stops the loop after
    /// readNotice may have shortened the list.
    /// </summary>
    public void deleteJobLog(int type)
    {
        for (int i = 0; i < noticeList.Count; i++)
        {
            if (noticeList[i].type == type)
            {
                this.readNotice(noticeList[i].id);
                break;
            }
        }
    }
	
    /// <summary>
    /// Every notice in the map is added with no clearing first, so calling this again without
    /// emptying noticeList adds duplicates.
    /// </summary>
    public void initNoticeList()
    {
        foreach (Notice n in noticeMap.Values)
        {
            bool tempb = addNotice(n);
            if (!tempb)
            {
                noticeList.Add(n);
            }
        }
    }

    /// <summary>
    /// Puts notices of type above 2 before any notice of type 2 or lower, and orders them by
    /// descending id. For example, inserting type 3 ids 5, 9 and 7 gives 9, 7, 5. It returns false
    /// when no slot is found, which covers an empty list, a type of 2 or lower, and the smallest id
    /// so far. initNoticeList then appends the notice.
    /// </summary>
    private bool addNotice(Notice notice)
    {
        if (notice.type > 2)
        {
            for (int i = 0; i < noticeList.Count; i++)
            {
                if (noticeList[i].type > 2)
                {
                    if (notice.id > noticeList[i].id)
                    {
                        noticeList.Insert(i, notice);
                        return true;
                    }
                }
                else
                {
                    noticeList.Insert(i, notice);
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Marks the notice read and not new, then reports it to the server. Notices flagged
    /// isReadClose are also removed from both collections. An unknown id throws
    /// KeyNotFoundException.
    /// </summary>
    public Notice readNotice(long id)
    {
        Notice n = noticeMap[id];
        n.isRead = 1;
        n.isNew = 0;
        DownloadMessage.INSTANCE.SendReadNotice(id);
        if (n.isReadClose == 1)
        {
            noticeMap.Remove(id);
            noticeList.Remove(n);
        }
        return n;
    }
    public void deleteNotice(long id)
    {
        Notice n = noticeMap[id];
        noticeMap.Remove(id);
        noticeList.Remove(n);
    }
    public bool isIdToNotice(long num)
    {
        if (noticeMap.ContainsKey(num))
        {
            return true;
        }
        return false;
    }
}
