/// <summary>
/// Assigns each client-server command a fixed short id, grouped mostly by hundreds with unused gaps
/// between blocks. The ids travel with every request. BeelzebubRpcClient.SendAsync compares
/// req.CommandID() against CMD_LOGIN to decide whether to attach the player's uCode and uid, and
/// copies the id into HTTPRequest.mid. ResponseOK reads that id back into requestId to special-case
/// CMD_JOBACTION and CMD_HEART. The fields are static readonly rather than const, so they can be
/// compared with == but cannot be used as switch case labels.
/// </summary>
public class CmdID
{
    /// <summary>
    /// At 10000 this is the largest id here, above CMD_LOGIN, so if it were sent SendAsync would
    /// attach the player's uCode and uid.
    /// </summary>
    public static readonly short CMD_ERROR = 10000;         // 错误消息
	/// <summary>
	/// This is the only id below CMD_LOGIN, so SendAsync sends it with uCode "-1" and UserId -1L
	/// instead of the player's values.
	/// </summary>
	public static readonly short CMD_VERSION = 99;
    /// <summary>
    /// SendAsync uses this value as the threshold: login itself and every higher id are stamped
    /// with Player.Instance.uCode and Player.Instance.uid at send time.
    /// </summary>
    public static readonly short CMD_LOGIN = 100;           // 登录信息
    public static readonly short CMD_DOWNLOAD_USER = 101;   // 玩家下载信息
    public static readonly short CMD_DOWNLOAD_ROBOT = 102;  // 主机器人信息
    public static readonly short CMD_DOWNLOAD_PARTS = 103;  // 零件信息
    public static readonly short CMD_DOWNLOAD_POINTS = 104; // 关卡信息
	public static readonly short CMD_ACTIVITY = 105;// 玩家活跃度
	public static readonly short CMD_ACHIEVE = 106;// 玩家成就
	/// <summary>
	/// Ids 107 to 109 are left unassigned between the achievement id and this one.
	/// </summary>
	public static readonly short CMD_DOWNLOAD_JOB = 110;    // 任务信息
    public static readonly short CMD_DOWNLOAD_NOTiCE = 111; // 抽奖公告信息
	public static readonly short CMD_READNOTICE = 112;		 // 读取公告
    public static readonly short CMD_GOODS_LIST = 120;      // 玩家商店
    public static readonly short CMD_DOWNLOAD_MOOD = 121;   // 背包心情信息
	public static readonly short CMD_DOWNLOAD_SPAREROBOT = 122;   // 备用机器人信息
	public static readonly short CMD_DOWNLOAD_BERG = 123; // 玩家浮游石信息
	public static readonly short CMD_SECRETGOODS_LIST = 130;// 神秘商店列表
	public static readonly short CMD_PACKAGESGOODS_LIST = 131;// 限时礼包列表
    /// <summary>
    /// The 140 block holds only 140 and 141; 142 to 149 are unassigned.
    /// </summary>
    public static readonly short CMD_LOAD_TASK = 140;       // 任务信息
    public static readonly short CMD_TASK_REWARD = 141;     // 任务奖励
    /// <summary>
    /// Ids 150 to 173 cover purchases and payment channels; 165 to 170 and 172 are unassigned.
    /// </summary>
    public static readonly short CMD_BUYRMB = 150;          // 购买钻石
    public static readonly short CMD_REWARDPARTS = 151;     // 新奖励零件
    public static readonly short CMD_FREEREWARD = 152;
	public static readonly short CMD_PAY_WINSTORE = 153;    // serverside(WindowsStore)
	public static readonly short CMD_PAY_PAYPAL = 154;    // serverside(PayPal)
	public static readonly short CMD_UNION_PAY = 155;    // serverside(UnionPay)
	public static readonly short CMD_UNION_PAY_CHECK = 156;    // serverside(UnionPayCheck)
	public static readonly short CMD_ALI_PAY = 157;    // serverside(AliPay)
	public static readonly short CMD_ALI_PAY_CHECK = 158;    // serverside(AliPayCheck)
	public static readonly short CMD_PAY_IOS = 159;    // serverside(IOS)
	public static readonly short CMD_PAY_ORDER = 160;    // serverside(IOS Order)
	public static readonly short CMD_XSOLLA_PAY = 161;    //XSOLLA pay
	public static readonly short CMD_XSOLLA_PAY_CHECK = 162;    // serverside(XSOLLA)
	public static readonly short CMD_PAY_GOOGLEPLAY = 163;
	public static readonly short CMD_PAY_AMAZON = 164;
	public static readonly short CMD_BUY_SECRET_GOOD = 171;    // serverside
	public static readonly short CMD_GET_MONTHCARD_REWARD = 173;//serverside
	/// <summary>
	/// At 199 this sits just below the 200 block rather than inside the 150 block.
	/// </summary>
	public static readonly short CMD_NOTICE_GIVE = 199;     // 公告赠送
    /// <summary>
    /// The 200 block runs 200 to 209, then jumps to 214.
    /// </summary>
    public static readonly short CMD_PARTS_CHANGE = 200;    // 零件更换
    public static readonly short CMD_PARTS_COLOR = 201;     // 更改自定义颜色
    public static readonly short CMD_PARTS_BUYCOLOR = 202;  // 购买自定义颜色
    public static readonly short CMD_PARTS_UPDATE = 203;    // 零件升级
    public static readonly short CMD_PARTS_CASTOFF = 204;   // 零件脱卸
	public static readonly short CMD_PARTS_UPDATERMB = 205;   // 零件升级
	public static readonly short CMD_PARTS_DRAGEolve = 206;  // 拖入筛选零件
	public static readonly short CMD_PARTS_EOLVE = 207;     // 零件筛选
	public static readonly short CMD_PARTS_BREAK = 208;     // 零件废弃
	public static readonly short CMD_ROBOT_DISMISS = 209;     // 机器人废弃
	/// <summary>
	/// 214 follows 209, leaving 210 to 213 unused in this table.
	/// </summary>
	public static readonly short CMD_RENEWPART = 214;     // 零件借款
    /// <summary>
    /// The 250 block starts at 251 and continues through 264. CMD_REPAIRALL (262), declared at the
    /// end of the class, also belongs in this run.
    /// </summary>
    public static readonly short CMD_BUYWORKER = 251;       // 修理工
    public static readonly short CMD_BUYPROJECT = 252;      // 项目
    public static readonly short CMD_OTHERPLAYER = 253;     // 刷新对手
	public static readonly short CMD_REPAIRSTART = 254;		 // 开始修理
	public static readonly short CMD_REPAIREND = 255;		// 结束修理
	public static readonly short CMD_REPAIRRMB = 256;
	public static readonly short CMD_REPAIRFREE = 257;
	public static readonly short CMD_ACHIEVERMB = 258;		// 成就页领取钻石
    public static readonly short CMD_CHANGEROBOT = 259;		// 更换机器人
    public static readonly short CMD_LOAD_LOG = 260;
    public static readonly short CMD_ISACTIVITY = 261;      //增加活跃度
    public static readonly short CMD_REVANGE = 263;      //复仇
    public static readonly short CMD_GET_CUPNAME = 264;
	/// <summary>
	/// 270, 271 and 280 sit between the 250 block and the 300 block.
	/// </summary>
	public static readonly short CMD_GET_HEAD = 270;		   //获取头像
	public static readonly short CMD_GET_GIFT = 271;		   //领取礼包
	public static readonly short CMD_LookOTHERPLAYER = 280; //查看当前使用机器人
	/// <summary>
	/// Ids 300 to 305 form one block; 300 and 304 carry the same comment but remain distinct
	/// values.
	/// </summary>
	public static readonly short CMD_GETHIRECONT = 300;		// 借款次数及最大次数
	public static readonly short CMD_CANCELHIRE = 301;		// 取消借款
	public static readonly short CMD_STARTHIRE = 302;		// 开始借款
	public static readonly short CMD_GETHIREMONEY = 303;	// 获取借款
	public static readonly short CMD_GETLETCONT = 304;		// 借款次数及最大次数
	public static readonly short CMD_LET = 305;				// 借款
    /// <summary>
    /// The 350 block runs 350 to 355.
    /// </summary>
    public static readonly short CMD_GETMONEY = 350;        // 领取矿石采集奖励 money加status 前者正常后者略减特效差别
    public static readonly short CMD_INPOINT = 351;         // 进入关卡 
	public static readonly short CMD_PVEWAREND = 352;		//PVE普通关卡支付完成 
	public static readonly short CMD_SET_PVP_FIELD = 353;	// PVP设置场地
	public static readonly short CMD_GET_MISSION_DIAMOND = 354;// 领取钻石任务奖励
	public static readonly short CMD_AD_PVEMISSION = 355;//pve双倍奖励
    /// <summary>
    /// The 400 block runs 400 to 403.
    /// </summary>
    public static readonly short CMD_PVPWAREND = 400;       //PVP战斗支付完成
	public static readonly short CMD_EGG = 401;				//彩蛋
	public static readonly short CMD_PVPRECORD = 402;		//判断当前是否有战绩可以显示
	public static readonly short CMD_PVP_GIVEUP = 403;		//退出战场
	/// <summary>
	/// Ids 450 to 457 form one block, including the two Facebook requests at 454 and 455.
	/// </summary>
	public static readonly short CMD_FRIEND_DOWN = 450;     // 下载好友机器人
	public static readonly short CMD_FRIEND_CONT = 451;     // 借用好友次数
    public static readonly short CMD_FRIEND_WEARGIVE = 452; // 好友赠送
    public static readonly short CMD_FRIEND_WEARGET = 453;  // 领取好友
	public static readonly short CMD_FACEBOOK_ID = 454;     // facebook好友列表
	public static readonly short CMD_FACEBOOK_Image = 455;     // facebook头像获取
	public static readonly short CMD_GIFTLOAD = 456;		//同意领取物资
	public static readonly short CMD_GAMERECORDLOAD = 457;		//请求对战记录
    /// <summary>
    /// Tutorial ids are 470 to 472, and the test ids follow at 480 and 481.
    /// </summary>
    public static readonly short CMD_TEACH = 470;           // 新手教学PVE
    public static readonly short CMD_TEACHDH = 471;         // 新手教学打工
    public static readonly short CMD_TEACHMENU = 472;           // 新手教学点击领取菜单
    public static readonly short CMD_NEWROBOT= 480;			// 测试使用的机器人
    public static readonly short CMD_NEWPARTS= 481;			// 测试使用的零件
    /// <summary>
    /// Declared ahead of CMD_CHECKWAR (500) even though its value is higher; source order does not
    /// matter because ids are matched only by value. ResponseOK does not raise error 15 for a
    /// failed heartbeat on the "load" screen.
    /// </summary>
    public static readonly short CMD_HEART = 501;           // 心跳
	public static readonly short CMD_CHECKWAR = 500;        // 检查是否退出战斗界面和退出程序
	/// <summary>
	/// The 520 block runs 520 to 525, skipping 524, and continues at 530 and 533.
	/// </summary>
	public static readonly short CMD_JOBRMB = 520;			// 日常任务钻石领取
	/// <summary>
	/// ResponseOK swallows one failed reply with this id while BeelzebubRpcClient.isActionMessage
	/// is true, then resets that flag.
	/// </summary>
	public static readonly short CMD_JOBACTION = 521;		// 日常任务动作位置
    public static readonly short CMD_NOTIFY = 522;			// 推送
    public static readonly short CMD_RENAME = 523;			// 玩家改名
    public static readonly short CMD_GMMAIL = 525;			// 提交GMmail
    public static readonly short CMD_LOADOLD = 530;      // 获取列表
    public static readonly short CMD_RENEW = 533;        // 领取零件

    /// <summary>
    /// 540 and 541 form their own pair, between the 530 ids and the 600 block.
    /// </summary>
    public static readonly short CMD_LOADGIFT = 540;        //获取礼物
    public static readonly short CMD_GIFTGIVE = 541;        //赠送礼物

    /// <summary>
    /// Ids 600, 601 and 602 share the same comment text but are separate commands.
    /// </summary>
    public static readonly short CMD_GETRANK = 600;        //获取排名
    public static readonly short CMD_GETLEAVE = 601;       //获取排名
    public static readonly short CMD_GETLEAVESHOW = 602;    //获取排名
    /// <summary>
    /// The 650 block runs 650 to 653, and 670 to 673 follow as a separate block.
    /// </summary>
    public static readonly short CMD_ILLUSTRATIONS = 650;           // 图鉴
    public static readonly short CMD_COLLECT_REWARD = 651;           // 领取图鉴剩余奖励
    public static readonly short CMD_DAILY_REWARD = 652;           // 领取每日任务奖励
    public static readonly short CMD_COLLECT_ROBOT_REWARD = 653;    // 机器人收藏
    public static readonly short CMD_CHIPS_MISSION_LIST = 670; //碎魂之战模式列表
    public static readonly short CMD_CHIPS_MISSION_END = 671; //碎魂之战模式结算
    public static readonly short CMD_CHIPS_MISSION_RECHOICE = 672; //碎魂之战模式重置
    public static readonly short CMD_CHIPS_MISSION_WAR_START = 673; //碎魂之战开始
    /// <summary>
    /// Only 701 and 702 are assigned in the 700 to 709 range.
    /// </summary>
    public static readonly short CMD_BERG_TOROBOT = 701;    //浮游石补充机器人装甲值
    public static readonly short CMD_BERG_UPDATE = 702;
    /// <summary>
    /// Ids 710 to 714 form a consecutive block.
    /// </summary>
    public static readonly short CMD_CRYSTAL_MISSION = 710; //封印水晶模式
    public static readonly short CMD_CRYSTAL_RESET = 711; //封印水晶重置
    public static readonly short CMD_CRYSTAL_NEXT_LEVEL = 712; //封印水晶进入下一关
    public static readonly short CMD_CRYSTAL_REVIVE = 713; //封印水晶复活
    public static readonly short CMD_CRYSTAL_OVER = 714; //封印水晶结束
    /// <summary>
    /// The union ids run consecutively from 720 to 749, then resume at 760 to 764. 750 to 753 in
    /// between are taken by the treasure ids declared further down.
    /// </summary>
    public static readonly short CMD_UNION_MY = 720; //联盟加载
    public static readonly short CMD_UNION_CREAT = 721; //联盟创建
    public static readonly short CMD_UNION_ADD= 722; //加入联盟
    public static readonly short CMD_UNION_SEARCH= 723; //联盟查找
    public static readonly short CMD_UNION_OTHER = 724; //联盟其他人
    public static readonly short CMD_UNION_JOB = 725; //联盟任务
    public static readonly short CMD_UNION_SET = 726; //联盟设置
    public static readonly short CMD_UNION_TICK = 727; //踢人
    public static readonly short CMD_UNION_QUIT = 728; //退出
    public static readonly short CMD_UNION_CHANGE= 729; //改变联盟旗帜
    public static readonly short CMD_UNION_COLOR= 730; //改变联盟旗帜
    public static readonly short CMD_UNION_UPDATE = 731; //升级联盟旗帜
    public static readonly short CMD_UNION_LOSS = 732; //修理联盟旗帜
    public static readonly short CMD_UNION_DRAGTEV = 733; //拖动圈圈
    public static readonly short CMD_UNION_TEV = 734; //兑换联盟天然石
    public static readonly short CMD_UNION_BREACH = 735;
    public static readonly short CMD_UNION_GIVES = 736; //派福利
    public static readonly short CMD_UNION_SENDMES = 737; //发送联盟公告
    public static readonly short CMD_UNION_INITMES = 738; //进入联盟界面，信息初始化
    public static readonly short CMD_UNION_SETISTALK = 739;
    public static readonly short CMD_UNION_GIVERED = 740; //派福利
    public static readonly short CMD_UNION_SHOW= 741;   //查看联盟信息
    public static readonly short CMD_UNION_LOADSHOW = 742;   //查看联盟信息
    public static readonly short CMD_UNION_SHOWONCE = 743;  //查看联盟奖励信息
    public static readonly short CMD_UNION_REQUEST = 744;   //联盟帮助玩家
    public static readonly short CMD_UNION_LOADDIAN = 745;   //联盟帮助请求
    public static readonly short CMD_UNION_GETDIAN = 746;   //联盟点击请求列表
    public static readonly short CMD_UNION_HELPDIAN = 747;   //联盟点击请求
    public static readonly short CMD_UNION_NEWTIP = 748;
    public static readonly short CMD_UNION_IN = 749;
    /// <summary>
    /// Continues the union block after the gap that the treasure ids 750 to 753 occupy.
    /// </summary>
    public static readonly short CMD_UNION_TG = 760;
    public static readonly short CMD_UNION_INVITE = 761;
    public static readonly short CMD_UNION_INVREAD = 762;
    public static readonly short CMD_UNION_INVDEL = 763;
    public static readonly short CMD_UNION_ENERGY = 764;   //联盟发送能量
	/// <summary>
	/// Declared after CMD_UNION_ENERGY (764) but numerically placed between CMD_UNION_IN (749) and
	/// CMD_UNION_TG (760).
	/// </summary>
	public static readonly short CMD_TREASURE_LAND_MISSION = 750; //人神争霸地宫寻宝副本
	public static readonly short CMD_TREASURE_MONEY_END = 751; //人神争霸地宫贪婪支付
	public static readonly short CMD_TREASURE_EXP_END = 752; //人神争霸地宫怨恨支付
	public static readonly short CMD_TREASURE_LAND_RESET = 753; //人神争霸地宫副本重置

    /// <summary>
    /// The 850 block runs 851 to 856, then 861 to 865; 857 to 860 are unassigned.
    /// </summary>
    public static readonly short CMD_UNION_WAR_STATE = 851;   //联盟战争
    public static readonly short CMD_UNION_WAR_REGIST = 852;   //联盟报名提交
    public static readonly short CMD_UNION_WAR_FIELD = 853;   //联盟战场选择
    public static readonly short CMD_UNION_WAR_SET_BOSS = 854;   //联盟战BOSS设置确定 
    public static readonly short CMD_UNION_WAR_SET_PLAYER = 855;   //联盟战选手设置确定
    public static readonly short CMD_UNION_WAR_RESULT_LIST = 856;   //联盟战结算列表
    public static readonly short CMD_UNION_WAR_POINTDATA = 861;   //联盟战计分板
    public static readonly short CMD_UNION_WAR_START= 862;   //联盟战开始，PVE和PVP都使用         
    public static readonly short CMD_UNION_WAR_OVER_PVP = 863;   //联盟战结束PVP
    public static readonly short CMD_UNION_WAR_OVER_PVE = 864;   //联盟战结束PVE
    public static readonly short CMD_UNION_WAR_STATUS = 865;   //联盟战再次连接


    /// <summary>
    /// At 2000 this is the second largest id here, after CMD_ERROR, and well inside the signed
    /// short range.
    /// </summary>
    public static readonly short CMD_test = 2000;			// GS下载信息
    /// <summary>
    /// Declared after the 2000 id but numerically sits in its own 900 block, together with 910 and
    /// 911.
    /// </summary>
    public static readonly short CMD_GETMD5 = 900;      // 获取最后一次安装需要更新MD5
    public static readonly short CMD_AD_VALIDATE = 910;      // 广告点击过一次后，回调验证
	public static readonly short CMD_AD_GETREWARD = 911;      // 能否获取广告奖励
	/// <summary>
	/// Declared last, but its value falls between CMD_ISACTIVITY (261) and CMD_REVANGE (263),
	/// completing the consecutive 259 to 264 run.
	/// </summary>
	public static readonly short CMD_REPAIRALL = 262; 	//修理全部机器人
}
