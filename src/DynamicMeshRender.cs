/*
 * Records the renderer's main texture name, then registers this mesh renderer with the shared
 * manager.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class DynamicMeshRender : OptimizeMeshRender 
{
	protected override void Awake()
	{
		texName = Mat.mainTexture.name;
		Singleton<OptimizeMeshRenderManager>.Instance.RegistComponent (this);		
	}
	
	public override Material Mat
	{
		get 
		{ 
			if ( null == mat )
			{
				// Fetched once and cached, so later reads reuse it.
				mat = this.GetComponent<MeshRenderer>().material;
			}
			return this.mat; 
		}
	}
}
