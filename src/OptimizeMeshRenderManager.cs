using System.Collections.Generic;

/// <summary>
/// The dynamic mesh renderers by texture name, so the ones that share a texture are known.
/// </summary>
public class OptimizeMeshRenderManager
{
    private IDictionary<string, List<OptimizeMeshRender>> componentMap = new Dictionary<string, List<OptimizeMeshRender>>();

    private OptimizeMeshRenderManager()
    {
    }

    public void RegistComponent(OptimizeMeshRender _component)
    {
        if (!componentMap.ContainsKey(_component.TexName))
        {
            componentMap.Add(_component.TexName, new List<OptimizeMeshRender>());
        }
        componentMap[_component.TexName].Add(_component);
    }

    /// <summary>
    /// The renderers registered with that texture name; none for an unknown name.
    /// </summary>
    public IList<OptimizeMeshRender> GetComponents(string _texName)
    {
        return componentMap.GetValueByKey(_texName, new List<OptimizeMeshRender>());
    }
}
