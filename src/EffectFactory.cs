using UnityEngine;

/// <summary>
/// Makes the visual effects, each a new copy of Resources/Effect/&lt;type&gt; in the scene.
/// </summary>
public class EffectFactory : MonoBehaviour
{
    public static EffectFactory m_pInstance;

    void Awake()
    {
        m_pInstance = this;
    }

    /// <summary>
    /// With _underFactory the effect is put under the factory; otherwise the caller places it.
    /// </summary>
    public GameObject CreateEffect(EFFECT_TYPE _type, bool _underFactory)
    {
        GameObject effect = (GameObject)Instantiate(Resources.Load("Effect/" + _type, typeof(GameObject)));
        if (_underFactory)
        {
            effect.transform.parent = transform;
        }
        return effect;
    }
}
