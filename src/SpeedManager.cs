using UnityEngine;

/// <summary>
/// The run's speed; its effects show on the current hero model's renderers.
/// </summary>
public class SpeedManager : MonoBehaviour
{
    public static SpeedManager m_pIns;

    public Renderer[] HeroRenderers { get; private set; }

    void Awake()
    {
        m_pIns = this;
    }

    public void SetRenderer(Renderer[] _renderers)
    {
        HeroRenderers = _renderers;
    }
}
