/*
 * Collects static helpers used across the game: parsing delimited strings and semicolon tables
 * into arrays, two segment-versus-circle tests, particle rescaling, file writing, a digit-by-digit
 * decimal parser and building a robot icon under an NGUI parent. The helpers do not depend on one
 * another, except that GC acts only when GameSetting.LD is true and the first CreateRobotIcon
 * overload forwards to the second. The Split helpers return null for null or empty input and throw
 * on any piece that does not parse.
 */
using UnityEngine;
using System;
using System.IO;

public class GameTool 
{
	/// <summary>
	/// Ratio of the screen width to a 960-pixel reference, taken once when the class is first used;
	/// a 1920-wide screen gives 2.
	/// </summary>
	public static float dpi = Screen.width/960f;
	public static string[]  weapons = {"spear","heavy","double","gun","shield"};
	public static string[] qualitys = {"iron","copper","silver","gold","titanium"};
	
	public static Vector3 PositionY0(Vector3 p)
	{
		return new Vector3(p.x,0,p.z);
	}
	
	/// <summary>
	/// 重新定义ParticleSystem的大小
	/// </summary>
	public static void RescaleParticleSystem(GameObject go,float scale)
	{
		// Passing true includes inactive children. startSize is multiplied rather than set, so
		// calling twice with 2 leaves particles four times their first size.
		ParticleSystem [] ids = go.GetComponentsInChildren<ParticleSystem>(true);
		
		foreach(ParticleSystem ps in ids)
		{
			ps.startSize *= scale;
			ps.Play();
		}
	}
	
	/// <summary>
	/// 将带分隔符的字符串转换为数组
	/// </summary>
	public static int[] SplitString(string str,char a)
	{
		// Null or empty input gives null rather than an empty array.
		if(str!=null && str.Length > 0)//目标字符串有效
		{
			string[] strs = str.Split(a);//进行分割
			if(strs.Length > 0)//分割成功，且得到子字符串的个数不为零
			{
				int[] ins = new int [strs.Length];
				for (int i = 0;i<strs.Length;i++)
				{
					// Every piece must parse: "1,,2" or a trailing separator produces an empty
					// piece, and int.Parse throws FormatException.
					ins[i] = int.Parse(strs[i]);
				}

				return ins;
			}
		}
		return null;
	}

	public static long[] SplitStringToLong(string str,char a)
	{
		if(str!=null && str.Length > 0)//目标字符串有效
		{
			string[] strs = str.Split(a);//进行分割
			if(strs.Length > 0)//分割成功，且得到子字符串的个数不为零
			{
				long[] ins = new long [strs.Length];
				for (int i = 0;i<strs.Length;i++)
				{
					ins[i] = long.Parse(strs[i]);
				}
				
				return ins;
			}
		}
		return null;
	}
	public static short[] SplitStringToShort(string str,char a)
	{
		if(str!=null && str.Length > 0)//目标字符串有效
		{
			string[] strs = str.Split(a);//进行分割
			if(strs.Length > 0)//分割成功，且得到子字符串的个数不为零
			{
				short[] ins = new short [strs.Length];
				for (int i = 0;i<strs.Length;i++)
				{
					ins[i] =short.Parse(strs[i]);
				}
				
				return ins;
			}
		}
		return null;
	}
	public static byte[] SplitStringToByte(string str,char a)
	{
		if(str!=null && str.Length > 0)//目标字符串有效
		{
			string[] strs = str.Split(a);//进行分割
			if(strs.Length > 0)//分割成功，且得到子字符串的个数不为零
			{
				byte[] ins = new byte [strs.Length];
				for (int i = 0;i<strs.Length;i++)
				{
					// Values outside 0 to 255 make byte.Parse throw OverflowException.
					ins[i] =byte.Parse(strs[i]);
				}
				
				return ins;
			}
		}
		return null;
	}
	public static float[] SplitStringToFloat(string str,char a)
	{
		if(str!=null && str.Length > 0)//目标字符串有效
		{
			string[] strs = str.Split(a);//进行分割
			if(strs.Length > 0)//分割成功，且得到子字符串的个数不为零
			{
				float[] ins = new float [strs.Length];
				for (int i = 0;i<strs.Length;i++)
				{
					// float.Parse follows the current culture's decimal separator.
					ins[i] =float.Parse(strs[i]);
				}
				
				return ins;
			}
		}
		return null;
	}
	public static  string[][] ReadExcel(string file)
	{
        // Resources.Load returns null when no TextAsset exists at that path, and reading text on
        // the next line would then throw.
        TextAsset bindata = Resources.Load<TextAsset>(file);
        string[] lines;
		// Rows are split on carriage returns whenever any are present, otherwise on line feeds;
		// each row is then split into cells on semicolons, so rows can differ in length.
		if(bindata.text.Contains("\r"))
		{
			lines=bindata.text.Split("\r"[0]);
		}
		else
		{
			lines=bindata.text.Split("\n"[0]);
		}
		
		string[][] data = new string[lines.Length][];
		for(int i=0;i<lines.Length;i++)
		{
			data[i] = lines[i].Split(";"[0]);
		}
		return data;
	}
	
	
	/// <summary>
	/// 判断线段与圆是否相交,返回相交的两个交点
	/// </summary>
	/// <param name="ptStart">线段起点</param>
	/// <param name="ptEnd">线段结束点</param>
	/// <param name="ptCenter">圆心</param>
	/// <param name="Radius2">半径</param>
	/// <param name="ptInter1">交点1</param>
	/// <param name="ptInter2">交点2</param>
	/// <returns>相交则返回true 不相交则返回false</returns>
	
	public static bool LineInterCircle(Vector2 ptStart, Vector2 ptEnd, Vector2 ptCenter, float Radius2, ref Vector2 ptInter1, ref Vector2 ptInter2)
	{
		float Diff = 0.0000000000000001f;													  // 判断误差
		// ptInter1 keeps this 65536 marker whenever the method returns false.
		ptInter1.x = ptInter2.x = 65536; ptInter1.y = ptInter2.y = 65536;					 // 赋初值
		float Dist = Mathf.Sqrt(((ptEnd.x - ptStart.x) * (ptEnd.x - ptStart.x)) + ((ptEnd.y - ptStart.y) * (ptEnd.y - ptStart.y))); // 线段长度
		Vector2 Direction;																	// 单位方向向量

		Direction = new Vector2();
		Direction.x = (ptEnd.x - ptStart.x) / Dist;											  
		Direction.y = (ptEnd.y - ptStart.y) / Dist;											  
		//  方向向量
		Vector2 OrigO;																		// 线段始点到圆心的向量
		OrigO = new Vector2();
		OrigO.x = ptCenter.x - ptStart.x;													 // 线段始点到圆心的向量
		OrigO.y = ptCenter.y - ptStart.y;
		// Projection is the distance along the segment from the start to the point nearest the
		// centre; Radius_2 is the squared distance from the start to the centre.
		float Projection = OrigO.x * Direction.x + OrigO.y * Direction.y;					 // 投影长
		float Dist_2 = Projection * Projection;												
		float Radius_2 = OrigO.x * OrigO.x + OrigO.y * OrigO.y;								 
		//  判断线段端点是否在圆内
		if (Vector2.Distance(ptStart, ptCenter) < Radius2)
		{
			ptInter1 = ptStart;
			return true;
		}
		// Radius2 - Radius_2 + Dist_2 is the squared half-chord; a negative value means the line
		// misses the circle.
		if (Radius2 - Radius_2 + Dist_2 < 0) return false;									 // 无解则是离中心距离大于半径
		//  有解则算解
		double d = Mathf.Sqrt(Radius2 - Radius_2 + Dist_2);								     // 开根号（先求cos大概意思哦）
		// Solution1 is the nearer crossing along the line. Example: start (0,0), end (10,0),
		// centre (5,0), Radius2 4 gives Projection 5, Radius_2 25, d 2 and Solution1 3, which lies
		// within 0..10, so ptInter1 becomes (3,0).
		double Solution1 = (Projection - d);													// 一个解
		//  判断解是否在线段内
		if (!(Solution1 <= -Diff || Solution1 - Dist >= Diff))
		{
			ptInter1.x = (float)(ptStart.x + Solution1 * Direction.x);						
			ptInter1.y = (float)(ptStart.y + Solution1 * Direction.y);						
			return true;																		// 符合要求返回true（相交且有解则返回true）
		}
		return false;																		   // 相交无解返回false
	}

	/// <summary>
	/// 判断线段与圆是否相交
	/// </summary>
	/// <param name="ptStart">线段始点</param>
	/// <param name="ptEnd">线段结束点</param>
	/// <param name="ptCenter">圆心</param>
	/// <param name="Radius2">半径</param>
	public static bool LineInterCircle(Vector2 ptStart, Vector2 ptEnd, Vector2 ptCenter, float Radius2)
	{
		// Same test as the ref overload without the start-inside shortcut, so the result depends
		// only on whether the nearer crossing lies within the segment.
		float Diff = 0.0000000000000001f;													  // 判断误差
		 
		float Dist = Mathf.Sqrt(((ptEnd.x - ptStart.x) * (ptEnd.x - ptStart.x)) + ((ptEnd.y - ptStart.y) * (ptEnd.y - ptStart.y))); // 线段长度
		Vector2 Direction;																	// 单位方向向量
		
		Direction = new Vector2();
		Direction.x = (ptEnd.x - ptStart.x) / Dist;											  
		Direction.y = (ptEnd.y - ptStart.y) / Dist;											  
		//  方向向量
		Vector2 OrigO;																		// 线段始点到圆心的向量
		OrigO = new Vector2();
		OrigO.x = ptCenter.x - ptStart.x;													 // 线段始点到圆心的向量
		OrigO.y = ptCenter.y - ptStart.y;
		float Projection = OrigO.x * Direction.x + OrigO.y * Direction.y;					 // 投影长
		float Dist_2 = Projection * Projection;												
		float Radius_2 = OrigO.x * OrigO.x + OrigO.y * OrigO.y;								 
		if (Radius2 - Radius_2 + Dist_2 < 0) return false;									 // 无解则是离中心距离大于半径
		//  有解则算解
		double d = Mathf.Sqrt(Radius2 - Radius_2 + Dist_2);								     // 开根号（先求cos大概意思哦）
		double Solution1 = (Projection - d);													// 一个解
		//  判断解是否在线段内
		if (!(Solution1 <= -Diff || Solution1 - Dist >= Diff))
		{
			return true;																		// 符合要求返回true（相交且有解则返回true）
		}
		return false;																		   // 相交无解返回false
	}
	
	
	
	public static float DetalTime
	{
		get{return Time.deltaTime;}
	}
	
	/// <summary>
	/// 内存回收
	/// </summary>
	public static void GC()
	{	
		// Does nothing unless GameSetting.LD is true, which requires GameSetting.CheckLD to have
		// run.
		if(GameSetting.LD)
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
	
	public static void CreateFile(string name,byte[] info)
	{
		FileInfo t = new FileInfo(name);
		
		// An existing file is deleted first, so the new file holds exactly the bytes of info.
		if(t.Exists)
		{
			t.Delete();
		}
		
		FileStream fs = t.Create();
		fs.Write(info,0,info.Length);
		fs.Close();
		fs.Dispose();
	}
	
	/// <summary>
	/// 字符串转换为float
	/// </summary>
	/// <param name="str">浮点数类型的字符串</param>
	/// <returns>返回浮点数类型</returns>
	public static float StrToFloat(string str)
	{
		// Example: "3.25" gives left 3 and right 25, so frac is 25/100 = 0.25 and the result is
		// 3.25. "3.05" gives 5/100 = 0.05 because the divisor comes from the digit count.
		string[] strs = str.Split (new char[]{'.'});
		if(strs.Length > 1)
		{
			int left = int.Parse(strs[0]);
			int right = int.Parse(strs[1]);
			float frac = ((float)right)/Mathf.Pow(10,strs[1].Length);
			// The sign is read from the text, not from left, because "-0.5" parses left as 0; frac
			// is then subtracted to give -0.5. Pieces after a second dot are ignored.
			float res = strs[0].Trim().StartsWith("-") ? left - frac : left + frac;
			return res;
		}
		else
			return int.Parse(strs[0]);	
	}
	
	
	 
	public static GameObject CreateRobotIcon(GameObject parent,Vector3 localPosition,Parts parts,int depth,int level)
	{
		// The icon is hidden when parts.id is negative; the quality name is lower-cased.
		return CreateRobotIcon(parent,localPosition,parts.getPersonName(),parts.getActorQuality().ToLower(),depth,level,parts.id >= 0);
	}
	
	public static GameObject CreateRobotIcon(GameObject parent,Vector3 localPosition,string robotName,string quality,int depth,int level,bool showable)
	{
		parent.SetActive(true);
		GameObject icon;
		// An existing child named RobotIcon is reused, so repeated calls on the same parent update
		// one icon instead of adding copies.
		Transform tf = parent.transform.FindChild("RobotIcon");
		if(tf == null)
		{
			GameObject prefab =Resources.Load("UI/prefab/RobotIcon", typeof(GameObject)) as GameObject;
			icon = NGUITools.AddChild(parent,prefab);
			icon.name = "RobotIcon";
		}
		else
		{
			icon = tf.gameObject;
			icon.SetActive(true);
		}
		
		// Hiding the icon also hides the parent, which was activated above.
		if (!showable)
		{
			icon.SetActive(false);
			parent.SetActive(false);
			return icon;
		}
		
		// Layering by depth: the robot sprite at depth, the quality title one above it, and the
		// level label two above it.
		foreach (UISprite child in icon.GetComponentsInChildren<UISprite>())
		{
			if (child.name.Contains("RobotIcon"))
			{
				child.spriteName = robotName;
				child.depth = depth;
				child.SpritWH();
            }
			else if (child.name == "title")
			{
				child.spriteName = quality;
				child.depth = depth + 1;
				child.SpritWH();
            }
		}
        UILabel label = icon.GetComponentInChildren<UILabel>();
		label.depth = depth + 2;
        // A negative level clears the label instead of showing a number.
        if (level >= 0)
			label.text = level.ToString();
		else
			label.text = string.Empty;
		
		return icon;
	}
}
