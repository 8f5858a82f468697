using GameLogicNew.RoleLogicNew;
using UnityEngine;

/// <summary>
/// An obstacle prop from BaoZhenManager's pool. Its type is its class's name. It stands on its
/// destination while it has one, and hides when it goes back to the pool.
/// </summary>
public abstract class BaoZhen : MonoBehaviour
{
    private Transform destTrans;
    /// <summary>
    /// Its place at the destination; int.MaxValue while it has none.
    /// </summary>
    private int destIndex = int.MaxValue;

    public BaoZhenType BZType
    {
        get { return GetType().Name.Convert2EnumType<BaoZhenType>(); }
    }

    void Awake()
    {
        Debug.Log("Obstacle " + BZType + " made");
    }

    /// <summary>
    /// Takes a pooled prop out again, shown and out of the pool's root.
    /// </summary>
    public void Init()
    {
        transform.parent = null;
        gameObject.SetActive(true);
        Debug.Log("Obstacle " + BZType + " reused");
    }

    public void SetDestTrans(Transform _destTrans, int _destIndex)
    {
        destTrans = _destTrans;
        destIndex = _destIndex;
        if (_destTrans != null)
        {
            transform.parent = _destTrans;
            transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Drops its destination; with _hideRoot the prop is hidden too.
    /// </summary>
    public void Reset(bool _hideRoot)
    {
        SetDestTrans(null, int.MaxValue);
        if (_hideRoot)
            gameObject.SetActive(false);
    }
}

/// <summary>
/// Empty subclasses; all behaviour comes from BaoZhen, and each only adds a distinct type.
/// </summary>
public class BaiduBear : BaoZhen
{
    public BaiduBear()
        : base()
    {

    }
}

public class Candy : BaoZhen
{
    public Candy()
        : base()
    {

    }
}

public class HelloKitty : BaoZhen
{
    public HelloKitty()
        : base()
    {

    }
}
public class Panda : BaoZhen
{
    public Panda()
        : base()
    {

    }
}
