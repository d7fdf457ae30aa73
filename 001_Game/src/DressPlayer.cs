/*
 * Builds a randomly chosen dressed character under this object when it wakes. Awake picks one of
 * four suit names, and whether the name contains "ine" sets the sex folder and the animator
 * controller name. AddModel then loads the base model and maps its bones by name, AddSkin loads
 * each component's skin asset and bone-name list into componentDataMap, and Dress merges every
 * skinned mesh into one SkinnedMeshRenderer bound to those bones. The order matters: AddSkin
 * returns early while model is null, and Dress reads boneMap and model. AddOrRemoveAni later
 * toggles an Animator on the model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DressPlayer : MonoBehaviour {
	private const string outPutSkinPath = "OutPut/Character/Skin/";
	private const string outPutModelPath = "OutPut/Character/Model/";
	private GameObject model;           //模型
	private GameObject suit;			//换装容器
	private Transform rootBone;
	private Animator modelAni;
	/// <summary>
	/// Keyed by Transform name; Dictionary.Add throws if two transforms in the model share a name.
	/// </summary>
	private Dictionary<string, Transform> boneMap;
	/// <summary>
	/// Holds at most one entry per component name; a newer skin for the same component replaces the
	/// old one.
	/// </summary>
	private Dictionary<string, DressData> componentDataMap = new Dictionary<string, DressData>();
	private string cur_sex;
	private string cur_suit;
	private string cur_aniCtrl;
	/// <summary>
	/// Starts true, so the first AddOrRemoveAni call flips it to false and destroys the Animator.
	/// </summary>
	private bool hasAdd = true;
	private string[] suitList = {"hero001", "hero002", "heroine001", "heroine002"};
	private string[] componentList = {"toufa", "shenti", "lian", "toushi"};
	void Awake ()
	{
		int length = suitList.Length;
		// The int overload excludes the upper bound, so index is 0 to 3.
		int index = Random.Range (0, length);
		cur_suit = suitList[index];
		// For example, "heroine001" takes the female branch and "hero001" takes the male branch.
		if (cur_suit.Contains ("ine")) {
			cur_sex = "female";
			cur_aniCtrl = "town_girl";
		} else {
			cur_sex = "male";
			cur_aniCtrl = "town_boy_controller";
		}

		AddModel (cur_sex);

		length = componentList.Length;
		for (int componentIndex = 0; componentIndex < length; componentIndex++) {
			AddSkin (cur_sex, componentList [componentIndex]);
		}

		Dress ();

		modelAni.SetBool ("Run", true);
	}

	public void AddOrRemoveAni() {
		hasAdd = !hasAdd;
		Animator ani = model.GetComponent<Animator> ();
		if (hasAdd) {
			if (ani == null) {
				// Loads the controller from the model folder, e.g.
				// "OutPut/Character/Model/town_girl".
				string path = outPutModelPath + cur_aniCtrl;
				RuntimeAnimatorController aniCtrl = (RuntimeAnimatorController)Instantiate (Resources.Load (path));
				ani = model.AddComponent<Animator> ();
				ani.runtimeAnimatorController = aniCtrl;
				ani.SetBool ("Run", true);
			}
		} else {
			if (ani != null) {
				Destroy (ani);
			}
		}
	}

	/// <summary>
	/// Adds the model.
	/// </summary>
	/// <param name="sex">Sex.</param>
	private void AddModel(string sex) {
		// Only the first call builds a model; later calls, even with another sex, do nothing.
		if (model != null) {
			return;
		}
		cur_sex = sex;
		string path = outPutModelPath + sex;

		model = (GameObject)Instantiate (Resources.Load (path));
		model.transform.Rotate (new Vector3 (0, 180, 0));
		model.transform.parent = transform;
		model.transform.localPosition = Vector3.zero;
		modelAni = model.GetComponent<Animator> ();

		// The result includes the model's root transform as well as every descendant.
		Transform[] allTransform = model.GetComponentsInChildren<Transform> ();

		//提取骨骼到Map
		boneMap = new Dictionary<string, Transform> ();
		foreach (Transform t in allTransform) {
			boneMap.Add (t.name, t);
		}
	}

	/// <summary>
	/// Adds the skin.
	/// </summary>
	/// <param name="sex">Sex.</param>
	/// <param name="componentName">Component name.</param>
	private void AddSkin(string sex, string componentName) {
		if (model == null) {
			return;
		}
		// For example, male, hero001 and toufa give
		// "OutPut/Character/Skin/male/hero001/hero001_toufa", and the bone list is the same path
		// plus "_bonenames".
		string pathAsset = outPutSkinPath + sex + "/" + cur_suit + "/" + cur_suit + "_" + componentName;
		string pathBoneNames = outPutSkinPath + sex + "/" + cur_suit + "/" + cur_suit + "_" + componentName  + "_bonenames";

		GameObject srcAsset = (GameObject)Resources.Load (pathAsset);

		// A missing skin asset leaves the component out of componentDataMap, so Dress simply has
		// no mesh for it.
		if (srcAsset == null) {
			return;
		}
		StringHolder holder = (StringHolder)Resources.Load (pathBoneNames);
		DressData newDressData = new DressData ();
		newDressData.componentName = componentName;
		newDressData.boneNames = holder.content;
		newDressData.srcAsset = srcAsset;

		DressData oldDressData = null;
		// The old entry is removed first so that the Add below cannot hit a duplicate key.
		if (componentDataMap.TryGetValue (newDressData.componentName, out oldDressData)) {
			//替换
			componentDataMap.Remove (newDressData.componentName);
			oldDressData.boneNames = null;
			oldDressData.srcAsset = null;
			oldDressData.componentName = null;
			oldDressData = null;
		}

		componentDataMap.Add(newDressData.componentName, newDressData);
	}
	/// <summary>
	/// Dress this instance.
	/// </summary>
	private void Dress() {
		// Redressing throws away the previous merged suit and rebuilds it from the whole map.
		if (suit != null) {
			Destroy (suit);
			suit = null;
		}
		
		suit = new GameObject();
		suit.name = "suit";
		suit.transform.parent = model.transform;
		GameObject newSuit;
		MeshFilter meshFilter;
		MeshRenderer mr;
		SkinnedMeshRenderer[] smrs;
		List<Transform> combineBones = new List<Transform> ();
		List<Material> materials = new List<Material>();
		List<CombineInstance> combineInstances = new List<CombineInstance>();
    
        var smr = suit.AddComponent<SkinnedMeshRenderer>();
        foreach (var dressData in componentDataMap.Values) {
            newSuit = GameObject.Instantiate(dressData.srcAsset);
			// Bones are appended in each component's bone-name order; names absent from the
			// model's skeleton are skipped.
			foreach (string boneName in dressData.boneNames) {
				if (boneMap.ContainsKey(boneName)) {
					combineBones.Add (boneMap[boneName]);
				}
			}
			
			meshFilter = newSuit.GetComponentInChildren<MeshFilter> ();
			mr = newSuit.GetComponentInChildren<MeshRenderer> ();
            smrs = newSuit.GetComponentsInChildren<SkinnedMeshRenderer>();

            if (smrs != null  && smrs.Length > 0) {
				foreach(SkinnedMeshRenderer renderer in smrs) {

					// Each submesh becomes its own CombineInstance, and the materials are appended
					// in the same renderer order, so they line up by index when a renderer has one
					// material per submesh.
					for (int sub = 0; sub < renderer.sharedMesh.subMeshCount; sub++)
					{
						CombineInstance ci = new CombineInstance();
						ci.mesh = renderer.sharedMesh;
						ci.subMeshIndex = sub;
						combineInstances.Add(ci);
						
					}
					materials.AddRange(renderer.materials);
				}
			}

			// A plain mesh part is moved under the suit so that it survives the Destroy of its
			// temporary parent just below.
			if (mr && mr.gameObject.GetComponent<SkinnedMeshRenderer> () == null) {
				mr.gameObject.transform.parent = suit.transform;
			}
			Destroy (newSuit);
        }

        smr.bones = combineBones.ToArray();
		smr.sharedMesh = new Mesh();
		// With mergeSubMeshes false, each CombineInstance stays a separate submesh; with
		// useMatrices false, the instance transforms are ignored.
		smr.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);
		smr.materials = materials.ToArray ();

        // AlwaysAnimate keeps the Animator posing the model this frame even when it is offscreen;
        // reactiveModel restores culling at the end of the frame.
        modelAni.cullingMode = AnimatorCullingMode.AlwaysAnimate;

        StartCoroutine (reactiveModel());
	}

	IEnumerator reactiveModel() {
		yield return new WaitForEndOfFrame ();
		modelAni.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
	}
}
