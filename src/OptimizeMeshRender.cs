using UnityEngine;

/// <summary>
/// A renderer that OptimizeMeshRenderManager keeps by the name of its material's texture.
/// </summary>
public class OptimizeMeshRender : MonoBehaviour
{
    protected string texName;
    protected Material mat;

    public string TexName
    {
        get { return texName; }
    }

    protected virtual void Awake()
    {
        texName = Mat.mainTexture.name;
        Singleton<OptimizeMeshRenderManager>.Instance.RegistComponent(this);
    }

    public virtual Material Mat
    {
        get { return mat; }
    }
}
