using System.Collections.Generic;
using UnityEngine;

//	Summary
/*	Takes a GameObject and scans it for SkinnedMeshRenderers,
 * 	which it then returns in a list with their original bone structure intact.
 * 	The final meshes are shattered into their component GameObjects before being returned.
 * 
 * 	Requires:
 * 		Nothing
 */


public static class SkinnedMeshTools
{
	//	METHODS
	//------------------------------------------------------
	
	//	Summary
	/*	Scans and clones skinned meshes while maintaining their original bone structure
	 * 	NOTE: Meshes will be 'shattered' and returned as individual sub-meshes.
	 * 
	 * 
	 * 	obj		GameObject to capture mesh from
	 * 	root	GameObject root for the skeleton
	 */
	public static List<GameObject> AddSkinnedMeshTo(GameObject obj, Transform root)
		{	return AddSkinnedMeshTo(obj, root, true);	}
	
	//	Summary
	/*	Scans and clones skinned meshes while maintaining their original bone structure
	 * 	NOTE: Meshes will be 'shattered' and returned as individual sub-meshes.
	 * 
	 * 	obj				GameObject to capture mesh from
	 * 	root			GameObject root for the skeleton
	 * 	hideFromObj		Flag to enable\disable source mesh rendering
	 */
	public static List<GameObject> AddSkinnedMeshTo(GameObject obj, Transform root, bool hideFromObj)
	{
		List<GameObject> OutputMesh = new List<GameObject>();

		// Inactive children are skipped, and there is one output object per renderer, in this
		// order.
		SkinnedMeshRenderer[] meshRenderers = obj.GetComponentsInChildren<SkinnedMeshRenderer>();

		foreach (SkinnedMeshRenderer smr in meshRenderers){
			OutputMesh.Add(ProcessBonedObject(smr, root));
		}
		
		if (hideFromObj){
			// The source is hidden only after cloning, so its renderers are still found above.
			obj.SetActiveRecursively(false);
		}
		return OutputMesh;
	}
	
	
	static GameObject ProcessBonedObject(SkinnedMeshRenderer ThisRenderer, Transform root)
	{
		GameObject NewObject = new GameObject(ThisRenderer.gameObject.name);
		
		NewObject.transform.parent = root;
		
		SkinnedMeshRenderer r = NewObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

		Transform[] bones = new Transform[ThisRenderer.bones.Length];
		
		for(int i=0; i < ThisRenderer.bones.Length; i++){
			// Bones are matched by name under root, and the first depth-first match wins. A name
			// that is not found leaves a null bone.
			bones[i] = FindChildByName(ThisRenderer.bones[i].name, root);
		}
		
		r.bones = bones;

		// The mesh is shared, not duplicated, so edits to it affect both renderers.
		r.sharedMesh = ThisRenderer.sharedMesh;
		
		// Reading materials gives this renderer its own material instances.
		r.materials = ThisRenderer.materials;

		return NewObject;
	}
	
	
	//	Does a recursive search for a transform with the specified name.
	//	Returns null if no children with that name were found.
	
	static Transform FindChildByName(string ThisName, Transform ThisGObj)
	{
		// The start transform itself is checked before its children.
		if(ThisGObj.name==ThisName) return ThisGObj.transform;
		
		Transform result;
		
		foreach (Transform child in ThisGObj){
			result=FindChildByName(ThisName, child);
			if (result!=null) return result; 
		}
		
		return null;
	}
}
