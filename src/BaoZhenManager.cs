/*
 * Pools obstacle props by type and hands them out in random orders. Each prop type's prefab is
 * loaded lazily from Resources, and a new prop is only made when that type's pool is empty.
 * CacheRecycle detaches a prop and hides it under a shared root object, then files it under its
 * BZType. The picking methods draw types from baoZhenLst, which they share: init refills it with
 * every non-None type, and picks remove types from it as they go. The static m_pIns is set in
 * Awake, so other code can reach the manager only after that has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaoZhenManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; it stays null until this component has awoken.
    /// </summary>
    public static BaoZhenManager m_pIns = null;
    private Transform _root;
    private BaoZhen baiduBearPrefab;
    private BaoZhen helloKittyPrefab;
    private BaoZhen candyPrefab;
    private BaoZhen pandaPrefab;
    /// <summary>
    /// Types that can still be drawn. GetBaoZhen4Tuteng empties it, GetFirst2BaoZhen removes one
    /// type, and Random1BaoZhen leaves it as it is.
    /// </summary>
    private IList<BaoZhenType> baoZhenLst;
    /// <summary>
    /// One list of inactive props per type. A key may map to a null or empty list, and both
    /// GetFromPool and CacheRecycle handle that.
    /// </summary>
    private IDictionary<BaoZhenType, IList<BaoZhen>> cachePool = new Dictionary<BaoZhenType, IList<BaoZhen>>();        //类别，列表

    void Awake()
    {
        m_pIns = this;

        // Created once per manager; recycled props are parented here while they wait in the pool.
        _root = new GameObject("zzzObstacleRoot").transform;
    }

    private Transform root
    {
        get { return _root; }
    }

    /// <summary>
    /// Each prefab property loads on first use. If Resources.Load returns null, the field stays
    /// null and the load is tried again on the next access.
    /// </summary>
    public BaoZhen BaiduBearPrefab
    {
        get
        {
            if (baiduBearPrefab == null)
            {
                baiduBearPrefab = Resources.Load<BaoZhen>("Prefabs/BaoZhen/BaiduBear");
            }
            return baiduBearPrefab;
        }
    }
    public BaoZhen HelloKittyPrefab
    {
        get
        {
            if (helloKittyPrefab == null)
            {
                helloKittyPrefab = Resources.Load<BaoZhen>("Prefabs/BaoZhen/HelloKitty");
            }
            return helloKittyPrefab;
        }
    }
    public BaoZhen CandyPrefab
    {
        get
        {
            if (candyPrefab == null)
            {
                candyPrefab = Resources.Load<BaoZhen>("Prefabs/BaoZhen/Candy");
            }
            return candyPrefab;
        }
    }
    public BaoZhen PandaPrefab
    {
        get
        {
            if (pandaPrefab == null)
            {
                pandaPrefab = Resources.Load<BaoZhen>("Prefabs/BaoZhen/Panda");
            }
            return pandaPrefab;
        }
    }

    /// <summary>
    /// Tops the list back up with every BaoZhenType except None, skipping any type that is already
    /// in it.
    /// </summary>
    private void init()
    {
        if (baoZhenLst == null)
        {
            baoZhenLst = new List<BaoZhenType>();
        }

        string[] names = Enum.GetNames(typeof(BaoZhenType));
        // Assumes the enum has exactly one None entry, so a full list holds names.Length - 1
        // types. With None plus four types, names.Length is 5, and the list is only refilled when
        // it holds fewer than 4.
        if (baoZhenLst.Count < names.Length - 1)
        {
            for (int i = 0; i < names.Length; i++)
            {
                BaoZhenType temp_type = names[i].Convert2EnumType<BaoZhenType>();
                if (temp_type != BaoZhenType.None && !baoZhenLst.Contains(temp_type))
                {
                    baoZhenLst.Add(temp_type);
                }
            }
        }
    }

    /// <summary>
    /// Builds a queue of every type once, in random order, but with Candy always second to last.
    /// With the four types BaiduBear, Candy, HelloKitty and Panda, Candy is removed first. The loop
    /// then draws two of the remaining three at random, Candy is queued next, and the last type
    /// left goes to the back. The list ends empty.
    /// </summary>
    public Queue<BaoZhen> GetBaoZhen4Tuteng()
    {
        init();
        baoZhenLst.Remove(BaoZhenType.Candy);

        Queue<BaoZhen> retQueue = new Queue<BaoZhen>();
        while (baoZhenLst.Count > 1)
        {
            int index = UnityEngine.Random.Range(0, baoZhenLst.Count);
            retQueue.Enqueue(GetFromPool(baoZhenLst[index]));
            baoZhenLst.RemoveAt(index);
        }
        // Candy goes after the random draws and before the final type, whichever type that turns
        // out to be.
        retQueue.Enqueue(GetFromPool(BaoZhenType.Candy));   //front adjust

        retQueue.Enqueue(GetFromPool(baoZhenLst[0]));       //back ajust
        baoZhenLst.RemoveAt(0);

        return retQueue;
    }

    /// <summary>
    /// Returns two props of different types. The first type is removed from the list before the
    /// second draw, so the second draw cannot repeat it. The second type is left in the list, so
    /// the next call's init only has to add back the first.
    /// </summary>
    public KeyValuePair<BaoZhen, BaoZhen> GetFirst2BaoZhen()
    {
        init();

        int index = UnityEngine.Random.Range(0, baoZhenLst.Count);
        BaoZhen p_bz_a = GetFromPool(baoZhenLst[index]);
        baoZhenLst.RemoveAt(index);

        index = UnityEngine.Random.Range(0, baoZhenLst.Count);
        BaoZhen p_bz_b = GetFromPool(baoZhenLst[index]);

        return new KeyValuePair<BaoZhen, BaoZhen>(p_bz_a, p_bz_b);
    }

    /// <summary>
    /// Draws one type without removing it, so calls in a row can return the same type.
    /// </summary>
    public BaoZhen Random1BaoZhen()
    {
        init();

        return GetFromPool(baoZhenLst[UnityEngine.Random.Range(0, baoZhenLst.Count)]);
    }

    /// <summary>
    /// Reuses the oldest pooled prop of this type if there is one; Init shows it again and takes it
    /// out of the root. Otherwise a new prop is instantiated from the prefab.
    /// </summary>
    public BaoZhen GetFromPool(BaoZhenType _type)
    {
        BaoZhen ret = null;
        // A missing key, a null list and an empty list all fall through to making a new prop.
        if (cachePool.ContainsKey(_type) && cachePool[_type] != null && cachePool[_type].Count > 0)
        {
            BaoZhen tmp_Temp = cachePool[_type][0];
            cachePool[_type].RemoveAt(0);
            tmp_Temp.Init();
            ret = tmp_Temp;
        }
        else
        {
            if (_type == BaoZhenType.BaiduBear)
            {
                ret = BaoZhen.Instantiate(BaiduBearPrefab);
            }
            else if (_type == BaoZhenType.Candy)
            {
                ret = BaoZhen.Instantiate(CandyPrefab);
            }
            else if (_type == BaoZhenType.HelloKitty)
            {
                ret = BaoZhen.Instantiate(HelloKittyPrefab);
            }
            else
            {
                // Every type not matched above, None included, becomes a Panda.
                ret = BaoZhen.Instantiate(PandaPrefab);
            }
            // New props start with no destination, just as recycled ones do.
            ret.SetDestTrans(null, int.MaxValue);
        }
        return ret;
    }

    /// <summary>
    /// A null argument is ignored. The prop is filed under the type taken from its class name, so a
    /// prop goes back to the pool that matches it.
    /// </summary>
    public void CacheRecycle(BaoZhen _obj, bool _hideRoot = true)
    {
        if (null == _obj)
            return;
        _obj.Reset(_hideRoot);
        _obj.transform.parent = root;
        _obj.gameObject.SetActive(false);

        if (!cachePool.ContainsKey(_obj.BZType))
        {
            IList<BaoZhen> tmp_list = new List<BaoZhen>();
            tmp_list.Add(_obj);
            cachePool.Add(_obj.BZType, tmp_list);
        }
        else
        {
            // Covers a key that is present but holds a null list.
            if (cachePool[_obj.BZType] == null)
                cachePool[_obj.BZType] = new List<BaoZhen>();

            cachePool[_obj.BZType].Add(_obj);
        }
    }
}
