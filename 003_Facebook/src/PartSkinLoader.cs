/*
 * Downloads robot part asset bundles, keeps them in a cache keyed by part name, and instantiates
 * part prefabs under a parent object as bone-bound robot parts, static icon meshes or translucent
 * previews. LoadPartSkin starts a coroutine at once, or for ROBOT_SYNC and LOAD_PLAYER queues it
 * so that Update starts those one at a time while loadingend is true. Each coroutine waits for any
 * other load of the same part name, reuses a cached bundle or prefab where it can, and records its
 * progress in loading and partLoadRequest, which AllPartsLoaded reads and AllClear resets. Prefabs
 * of the local player's parts stay in playerRobotMap, so clearAssetBundle keeps those bundles.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using static Constant;

public class PartSkinLoader : MonoBehaviour
{
	public static PartSkinLoader instance;
	private class LoadRequest{
		public UseType type;
		public GameObject parentObject;
		public Robot robot;
		public Parts part;
		public string layers;
		public IconTrans iconTrans;
		public LoadRequest(UseType type, GameObject parentObject, Robot robot, Parts part, string layers, IconTrans iconTrans){
			this.type=type;
			this.parentObject=parentObject;
			this.robot=robot;
			this.part=part;
			this.layers=layers;
			this.iconTrans=iconTrans;
		}
	}
	
	/// <summary>
	/// Part names that a coroutine is loading right now; a name in this list makes other coroutines
	/// for the same part wait and keeps its bundle from being unloaded.
	/// </summary>
	public List<string> loading=new List<string>();
	/// <summary>
	/// Keys are the request counter followed by the part name, so counter 3 and part armA give
	/// "3armA"; the value changes from false to true when that coroutine finishes.
	/// </summary>
	public Hashtable partLoadRequest = new Hashtable();
	/// <summary>
	/// loadRequestIndex only grows until AllClear resets it, which keeps request keys distinct;
	/// loadedIndex rises at each coroutine start and falls at its normal finish, so it counts the
	/// loads still running.
	/// </summary>
	public int loadRequestIndex=0;
	public int loadedIndex=0;
	private List<string> partNames;
	private Dictionary<string, AssetBundle> assets = new Dictionary<string, AssetBundle>();
	/// <summary>
	/// Prefabs of the local player's parts; a cached prefab lets a later load skip the bundle
	/// entirely, and its bundle survives clearAssetBundle.
	/// </summary>
	private Dictionary<string, GameObject> playerRobotMap = new Dictionary<string, GameObject>();
	private List<WWW> disposeWWWs = new List<WWW>();
	private List<WWW> wwws = new List<WWW>();
	private List<LoadRequest> loadRequests=new List<LoadRequest>();
	/// <summary>
	/// Set to false when a coroutine starts and back to true at a normal finish; Update starts a
	/// queued request only while it is true.
	/// </summary>
	private bool loadingend=true;
	
	void Awake()
	{
		// Survives scene loads; the last instance to wake becomes the one stored in instance.
		DontDestroyOnLoad(this);
		instance=this;
	}
	
	public void Update()
	{
		// Starts at most one queued request per frame; a coroutine that finishes without yielding
		// sets loadingend back to true before StartCoroutine returns.
		if(loadingend)
		{
			if(loadRequests.Count>0)
			{
				StartCoroutine(LoadPartSkinCoroutine(loadRequests[0].type, loadRequests[0].parentObject, loadRequests[0].robot, loadRequests[0].part, loadRequests[0].layers, loadRequests[0].iconTrans));
				loadRequests.RemoveAt(0);
			}
		}
		// The list is cleared whether or not each entry was done, so each WWW is checked only
		// once.
		if (disposeWWWs.Count > 0)
		{
			foreach (WWW disposeWWW in disposeWWWs)
			{
				if (disposeWWW.isDone && disposeWWW.assetBundle != null)
				{
					disposeWWW.assetBundle.Unload(true);
				}
			}
			disposeWWWs.Clear();
		}
	}
	
	public void clearAssetBundleAll(){
		foreach(string name in assets.Keys){
			if(assets[name]!=null){
				assets[name].Unload(true);
			}
		}
		assets.Clear();
		playerRobotMap.Clear();
	}
		
	/// <summary>
	/// With GameSetting.LD set, this behaves like clearAssetBundleAll; otherwise it first prunes
	/// playerRobotMap to parts still on the player's robots, then unloads only bundles that are
	/// neither cached there nor loading.
	/// </summary>
	public void clearAssetBundle(){
		if(GameSetting.LD){
			foreach(string name in assets.Keys){
				if(assets[name]!=null){
					assets[name].Unload(true);
				}
			}
			assets.Clear();
			playerRobotMap.Clear();
		}else{
			if(assets.Count>0){
				if(delList==null){
					delList=new List<string>();
				}else{
					delList.Clear();
				}
				initPlayerRobotMap();
				foreach(string name in assets.Keys){
					if(isclearAssetBundle(name)){
					if (assets[name] != null)
					{
						assets[name].Unload(true);
					}
					delList.Add(name);
					}
				}
				for(int i=0;i<delList.Count;i++){
					assets.Remove(delList[i]);
				}
			}
		}
	}
	private List<string> delList;
	private bool isclearAssetBundle(string name){
		if(playerRobotMap.ContainsKey(name)){
			return false;
		}
		if(loading.Contains(name)){
			return false;
		}
		return true;
	}
	
	public void initPlayerRobotMap(){
		List<string> delmap=new List<string>();
		foreach(string name in playerRobotMap.Keys){
			if(!isPartInRobot(name)){
				delmap.Add(name);
			}
		}
		for(int i=0;i<delmap.Count;i++){
			playerRobotMap.Remove(delmap[i]);
		}
	}
	
	private bool isPartInRobot(string name){
		List<Robot> robots=Player.Instance.robotPlayer.robotlist;
		for(int i=0;i<robots.Count;i++){
			Dictionary<Constant.PartsTYPE, Parts> ps=robots[i].getPartsMap();
			foreach(Parts a in ps.Values){
				if(a.name.Equals(name)){
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Queues a LOAD_PLAYER request for every part of every robot the player owns; those loads
	/// build no objects and only fill playerRobotMap.
	/// </summary>
	public void LoadRobotParts(){
		List<Robot> robots=Player.Instance.robotPlayer.robotlist;
		for(int i=0;i<robots.Count;i++){
			Dictionary<Constant.PartsTYPE, Parts> ps=robots[i].getPartsMap();
			foreach(Parts a in ps.Values){
				LoadPartSkin(UseType.LOAD_PLAYER, null, null, a, null, null);
			}
		}
	}
	
	public bool isRobotAllLoad(){
		List<Robot> robots=Player.Instance.robotPlayer.robotlist;
		for(int i=0;i<robots.Count;i++){
			Dictionary<Constant.PartsTYPE, Parts> ps=robots[i].getPartsMap();
			foreach(Parts a in ps.Values){
				if(!playerRobotMap.ContainsKey(a.name)){
					return false;
				}
			}
		}
		return true;
	}

	public void LoadPartSkin(UseType type, GameObject parentObject, Robot robot, Parts part, string layers = null, IconTrans iconTrans = null)
	{
		if(type==UseType.ROBOT_SYNC||type==UseType.LOAD_PLAYER){
			loadRequests.Add(new LoadRequest(type, parentObject, robot, part, layers, iconTrans));
		}else{
			StartCoroutine( LoadPartSkinCoroutine( type,  parentObject,  robot,  part,  layers,  iconTrans));
		}
	}
	/// <summary>
	/// Reading this property has a side effect: when nothing is pending, it calls AllClear before
	/// returning true.
	/// </summary>
	public bool AllPartsLoaded
	{
		get
		{
			if (!loadingend)
			{
				return false;
			}
			if(loadRequests.Count>0){
				return false;
			}
			foreach(bool isret in partLoadRequest.Values){
				if(!isret){
					return false;
				}
			}
			instance.AllClear();
			return true;
		}
	}
	
	/// <summary>
	/// Resets all loading state; a coroutine still running afterwards finds its name gone from
	/// loading and skips its finish step.
	/// </summary>
	public void AllClear()
	{
		loadingend=true;
		loadRequests.Clear();
		foreach(WWW www in wwws){
			if(www!=null){
				try{
					foreach(string part in loading){
						if(www.url.Contains(part)){
							if(isclearAssetBundle(part)){
								if(assets.ContainsKey(part)){
									assets.Remove(part);
								}
								disposeWWWs.Add(www);
								break;
							}
						}
					}
				}catch(Exception e){
					Debug.LogError("eeee");
				}
			}
		}
		wwws.Clear();
		GameTool.GC();
		loading.Clear();
		partLoadRequest.Clear();
		loadRequestIndex=0;
		loadedIndex=0;
		GameTool.GC();
	}
	
	/// <summary>
	/// Each key that passes isclearAssetBundle must exist in assets, or the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	public void ClearAssets(List<string> deletList){
		foreach(string key in deletList){
			if(isclearAssetBundle(key)){
				assets[key].Unload(true);
				assets.Remove(key);
			}
		}
		GameTool.GC();
	}
	
	public enum UseType{
		ROBOT,
		ALONE,
		ALPHA,
		GRAY_ALPHA,
		LOAD_PLAYER,
		ROBOT_SYNC
	}
	
	private IEnumerator LoadPartSkinCoroutine(UseType type, GameObject parentObject, Robot robot, Parts part, string layers, IconTrans iconTrans)
	{
		loadingend=false;
		loadRequestIndex++;
		loadedIndex++;
		// Marking the request false first makes AllPartsLoaded report false until this coroutine
		// finishes.
		string requestName=loadRequestIndex+part.name;
		partLoadRequest[requestName]=false;
		while(loading.Contains(part.name))yield return new WaitForSeconds(0.1f);
		// The name is reserved only after any other load of it has released it, so one coroutine
		// per part name passes here at a time until AllClear empties the list.
		loading.Add(part.name);
		GameObject gPrefab = null;
		if(!playerRobotMap.ContainsKey(part.name)){
			string resPath = GameSetting.NetAssetbundleBaseURL + GameSetting.ActorPartDir + part.getActorName().ToUpper() + "/" + part.getActorQuality().ToUpper() + "/" + part.name + ".assetbundle";
			// The URL uses the lower-cased part name, so part ArmA is requested as
			// arma.assetbundle under the base URL and part directory.
			resPath = GameSetting.NetAssetbundleBaseURL + GameSetting.ActorPartDir + part.name.ToLower() + ".assetbundle";
			AssetBundle assetBundle=null;
			if(assets.ContainsKey(part.name)){
				assetBundle=assets[part.name];
			}else{
				bool loaded=false;
				bool retried=false;
				// Retries once with the cache cleaned; a second failure leaves the part without a bundle.
				while(!loaded){
					loaded=true;
					Debug.Log("start down load "+resPath);
					var wwwDate=WWW.LoadFromCacheOrDownload(resPath, part.version);
					if(!wwws.Contains(wwwDate)){
						wwws.Add(wwwDate);
					}
					yield return wwwDate;
					Debug.Log("down load end "+resPath);
					if(wwwDate.error!=null || wwwDate.assetBundle==null){
						// loaded takes the old retried value: false after the first failure, so
						// the loop runs again, and true after the second, so it stops.
						loaded=retried;
						retried=true;
						// A returned bundle is left loaded when the error reports that a bundle of
						// the same name is already loaded; in every other case it is unloaded.
						if(wwwDate.error==null || !wwwDate.error.Equals("Cannot load cached AssetBundle. A file of the same name is already loaded from another AssetBundle.")){
							if(wwwDate.assetBundle!=null){
								wwwDate.assetBundle.Unload(true);
							}
						}
						// If assets already holds a usable bundle for this part, it is used and
						// the loop ends as a success; otherwise the cache for the URL is cleaned
						// before the retry.
						if(assets.ContainsKey(part.name)){
							assetBundle=assets[part.name];
							if(assetBundle!=null){
								loaded=true;
							}else{
								Caching.CleanNamedCache(resPath);
								assets.Remove(part.name);
							}
						}else{
							Caching.CleanNamedCache(resPath);
						}
						Debug.Log(wwwDate.error + "   redownload part !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!   " + resPath);
					}else{
						Debug.Log("down load over "+part.name);
						if(assets.ContainsKey(part.name)){
							assetBundle=assets[part.name];
						}else{
							assetBundle=wwwDate.assetBundle;
							assets.Add(part.name, assetBundle);
						}
					}
					wwws.Remove(wwwDate);
				}
			}
						
			if(assetBundle!=null){
				Debug.Log("req over "+part.name);
				try
				{
					gPrefab = assetBundle.Load(part.getActorType(), typeof(GameObject)) as GameObject;
					// Only robots owned by the local player get their prefab cached here; at 30
					// entries the map is pruned instead, and this prefab is not added in that
					// pass.
					if(robot != null && robot.playerId == Player.Instance.uid && !playerRobotMap.ContainsKey(part.name)){
						if(playerRobotMap.Count>=30){
							initPlayerRobotMap();
						}else{
							playerRobotMap.Add(part.name, gPrefab);
						}
					}
				} catch (Exception e)
				{
					Debug.LogError("222  "+e.ToString());
				}
			}
		}else{
			gPrefab = playerRobotMap[part.name];
		}
		
		if (gPrefab != null)
		{
			// LOAD_PLAYER only caches the prefab; the other types build objects only when a parent
			// object is given.
			if(type==UseType.LOAD_PLAYER){
				if(!playerRobotMap.ContainsKey(part.name)){
					playerRobotMap.Add(part.name, gPrefab);
				}
			}else if(parentObject!=null){
				try
				{
					GameObject go = Instantiate(gPrefab) as GameObject;
					go.name = part.getActorType();
					go.transform.parent = parentObject.transform;
						
					switch (type)
					{
					// Converts the skinned part into a static mesh: materials and the shared mesh
					// are copied to a new MeshRenderer and MeshFilter, then the
					// SkinnedMeshRenderer is destroyed, so the icon draws without bones.
					case UseType.ALONE:
						SkinnedMeshRenderer smrb = go.GetComponent<SkinnedMeshRenderer>();
						smrb.updateWhenOffscreen = true;
								
						if (!part.isDefaultColor())
						{
							smrb.materials[0].color = part.getColor();
						}
								
						go.AddComponent<MeshRenderer>();
						MeshRenderer mr = go.GetComponent<MeshRenderer>();
						mr.materials = smrb.materials;
								
						go.AddComponent<MeshFilter>();
						MeshFilter mf = go.GetComponent<MeshFilter>();
						mf.mesh = smrb.sharedMesh;
								
						UnityEngine.Object.Destroy(smrb);
								
						if (layers != null)
						{
							go.layer = LayerMask.NameToLayer(layers);
						}
						if (iconTrans != null)
						{
							go.transform.localPosition = iconTrans.getPostion(part);
							go.transform.localScale = iconTrans.getScale(part);
							go.transform.localEulerAngles = iconTrans.getAngles(part);
						}
						string shaderName1 = null;
						// Silver, gold and titanium map to PartsA, PartsB and PartsC with two
						// extra textures; any other quality keeps the shader from the bundle.
						if (part.getQualityType() == QualityTYPE.SILVER)
						{
							shaderName1 = "RobotWar/PartsA";
						}else if (part.getQualityType() == QualityTYPE.GOLD)
						{
							shaderName1 = "RobotWar/PartsB";
						}else if (part.getQualityType() == QualityTYPE.TITANIUM)
						{
							shaderName1 = "RobotWar/PartsC";
						}
						if(shaderName1 != null){
							mr.material.shader = Shader.Find(shaderName1);
							Texture texture = Resources.Load<Texture>("shader/midcircle");
							mr.material.SetTexture("_DetailTex",texture);
							Texture texture2 = Resources.Load<Texture>("shader/MutiLight03");
							mr.material.SetTexture("_LightTex",texture2);
						}
						mr.receiveShadows=false;
						mr.castShadows = false;
						break;

					case UseType.ROBOT:
					case UseType.ROBOT_SYNC:
						go.name=part.getFullName();
						// Bones are rebound by name to transforms under parentObject, inactive
						// ones included; the first transform with a matching name is used, and a
						// bone with no match is left out of the new array.
						SkinnedMeshRenderer[] smrs = go.GetComponentsInChildren<SkinnedMeshRenderer>();
						Transform[] transforms = parentObject.GetComponentsInChildren<Transform>(true);
						foreach (SkinnedMeshRenderer smr in smrs)
						{
							smr.updateWhenOffscreen = true;

							List<Transform> bones = new List<Transform>();

							Transform[] b0 = smr.bones;
							foreach (Transform bone in b0)
							{
								foreach (Transform t in transforms)
								{
									if (t.name == bone.name)
									{
										bones.Add(t);
										break;
									}
								}
							}
							smr.bones = bones.ToArray();
						}

						// Material settings apply only to the root's SkinnedMeshRenderer; if the
						// root has none, the exception is caught and logged below.
						SkinnedMeshRenderer smr0 = go.GetComponent<SkinnedMeshRenderer>();

						go.layer = parentObject.layer;
						string shaderName = null;
						if(part.getFullName().Contains("null")){
							smr0.material.shader=Shader.Find("RobotWar/PartsTransNew");
						}else{
							if (!part.isDefaultColor())
							{
								smr0.materials[0].color = part.getColor();
							}
							if (part.getQualityType() == QualityTYPE.SILVER)
							{
								shaderName = "RobotWar/PartsA";
							}else if (part.getQualityType() == QualityTYPE.GOLD)
							{
								shaderName = "RobotWar/PartsB";
							}else if (part.getQualityType() == QualityTYPE.TITANIUM)
							{
								shaderName = "RobotWar/PartsC";
							}
							if(shaderName != null){
								smr0.material.shader = Shader.Find(shaderName);
								Texture texture = Resources.Load<Texture>("shader/midcircle");
								smr0.material.SetTexture("_DetailTex",texture);
								Texture texture2 = Resources.Load<Texture>("shader/MutiLight03");
								smr0.material.SetTexture("_LightTex",texture2);
							}
						}
						smr0.castShadows=false;
						smr0.receiveShadows = false;
						break;
					case UseType.ALPHA:
					case UseType.GRAY_ALPHA:
						go.name=part.getFullName();
						// Same name-based rebinding as the robot case, but only for the root
						// renderer, with null bones or transforms logged and skipped.
						SkinnedMeshRenderer smra = go.GetComponent<SkinnedMeshRenderer>();
						smra.updateWhenOffscreen = true;

						List<Transform> bonesa = new List<Transform>();

						Transform[] b0a = smra.bones;
						Transform[] t1a = parentObject.GetComponentsInChildren<Transform>(true);
						foreach (Transform bone in b0a)
						{
							foreach (Transform t in t1a)
							{
								if(t==null){
									Debug.LogError("t is null");
								}else if(bone==null){
									Debug.LogError("bone is null");
								}else{
									if (t.name == bone.name)
									{
										bonesa.Add(t);
										break;
									}
								}
							}
						}
						smra.bones = bonesa.ToArray();
								
						if (!part.isDefaultColor())
						{
							smra.material.color = part.getColor();
						}
						if(type==UseType.GRAY_ALPHA){
							smra.material.shader = Shader.Find("RobotWar/PartsTransNew");
							smra.material.SetColor("_Specular", new Color(0.392157f,0.392157f,0.392157f));
						}else{
							smra.material.shader = Shader.Find("RobotWar/PartsTrans");
						}
						smra.castShadows=false;
						smra.receiveShadows = false;
						break;
					}
				}catch(Exception e){
					Debug.LogError(part.getFullName() + "  333 " + e.ToString());
				}
			}
		}
		// Runs only if AllClear has not emptied loading in the meantime; loadingend becomes true
		// here even if other coroutines are still running, which lets Update start the next queued
		// request.
		if(loading.Contains(part.name)){
			loading.Remove(part.name);
			partLoadRequest[requestName]=true;
			loadedIndex--;
			loadingend=true;
		}
	}
}
/// <summary>
/// Plain data holder with four public fields and no behaviour.
/// </summary>
public class PartSkinData
{
	public GameObject skin;
	public Color color;
	public bool isPlayerOwned;
	public string name;
}
