/*
 * Works like the plain mesh variant, but takes its material from the required skinned mesh
 * renderer.
 */
using UnityEngine;

[RequireComponent(typeof(SkinnedMeshRenderer))]
public class DynamicSkinnedMeshRender : OptimizeMeshRender 
{	
	protected override void Awake()
	{
		texName = Mat.mainTexture.name;
		Singleton<OptimizeMeshRenderManager>.Instance.RegistComponent(this);		
	}

	public override Material Mat
	{
		get 
		{ 
			// The material is looked up only on first access and cached.
			if ( null == mat )
			{
				mat = this.GetComponent<SkinnedMeshRenderer>().material; 
			}
			return this.mat; 
		}
	}
}
