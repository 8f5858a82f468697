/*
 * Swaps the hero model shown under this object and wires the rest of the game to it. InitRoleModel
 * either reuses a hidden model from cacheMap or instantiates the prefab. It then raises
 * OnModelChangeEvent and copies the model's anchors, laser effect and animation from its
 * RoleAnimEvent. After that it resets the model's pose, its facial expression and its wing. Models
 * that have been swapped out stay alive but hidden, keyed by their prefab name. SetHeroRender
 * passes the model's renderers to SpeedManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameLogicNew.RoleLogicNew;
using UnityEngine;

public class ModelLogic : MonoBehaviour
{
    public static event Action<GameObject> OnModelChangeEvent;
    [HideInInspector]
    public Transform ModelRoot;                 //整个人物model的Transform
    [HideInInspector]
    public GameObject CurrentModel;             //当前人物
    [HideInInspector]
    public Renderer[] CurrentRenderer;          //当前人物的renderer
    [HideInInspector]
    public GameObject CurrentLaserEffect;       //当前人物的激光特效
    [HideInInspector]
    public Transform CurrentRolePosTransform;   //当前人物的行动位置点
    [HideInInspector]
    public RoleAnimEvent CurrentAnimEvent;      //当前人物的动画事件
    private ExpressionLogic expressionLogicObj; //当前骨骼mesh上的表情系统script
    [HideInInspector]
    public Transform CurrentHPTipTrans;         //当前人物的血量指示图片位置点

    /// <summary>
    /// Inactive models that have been swapped out, keyed by the name without the "(Clone)" suffix
    /// Unity adds. Entries are removed when a model is shown again.
    /// </summary>
    private IDictionary<string, GameObject> cacheMap = new Dictionary<string, GameObject>();

    private void Awake()
    {
        ModelRoot = transform;
    }

    public Hero CurHero
    {
        // Looks the component up again on every access, so it always follows CurrentModel.
        get { return CurrentModel.GetComponent<Hero>(); }
    }

    public void InitRoleModel(string _roleID)
    {
        ModelRoot.localScale = Vector3.one;
        // This check uses the id as it was passed in, before the uppercasing below, while the
        // cache is keyed with the uppercased id.
        if (CurrentModel != null && CurrentModel.name.StartsWith(_roleID))   //如果需要加载的角色和当前角色一致 则不切换
            return;

        _roleID = _roleID.ToUpper();
        if (cacheMap.ContainsKey(_roleID))
        {
            if (CurrentModel != null)
            {
                CurrentModel.SetActive(false);
                // Cutting the name at the first '(' turns a clone name such as "ABC(Clone)" into
                // "ABC". That is the key the prefab was loaded under.
                cacheMap.Add(CurrentModel.name.Split('(')[0], CurrentModel);
            }
            CurrentModel = cacheMap[_roleID];
            cacheMap.Remove(_roleID);
            CurrentModel.SetActive(true);
        }
        else
        {
            if (CurrentModel != null)
            {
                CurrentModel.SetActive(false);
                cacheMap.Add(CurrentModel.name.Split('(')[0], CurrentModel);
            }
            CurrentModel = (GameObject)Instantiate(Resources.Load("Prefabs/Hero/" + _roleID, typeof(GameObject)));
        }

        // Raised before this component's Current* fields are filled in for the new model, so
        // handlers should take what they need from the model passed to them.
        if (OnModelChangeEvent != null)
            OnModelChangeEvent(CurrentModel);

        RoleAnimEvent roleAnimEvent = CurrentModel.GetComponent<RoleAnimEvent>();
        SetHeroRender();
        CurrentAnimEvent = roleAnimEvent.m_RoleAnimEvent;
        CurrentLaserEffect = roleAnimEvent.m_LaserEffect;
        CurrentRolePosTransform = roleAnimEvent.m_RolePosObj;
        CurrentHPTipTrans = roleAnimEvent.HPTipRootTrans;
        RoleControl.m_pIns.m_animation = roleAnimEvent.CurAnimDynamic;
        // Reparenting and resetting the pose also matters for a newly instantiated model, which
        // has no parent until this point.
        CurrentModel.transform.parent = ModelRoot;
        CurrentModel.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        ModelRoot.transform.localRotation = Quaternion.identity;
        CurrentModel.transform.localRotation = Quaternion.identity;

        // Only this branch sets expressionLogicObj. When the preview role is IronFaceMan, the
        // field keeps the value from an earlier load.
        if (CharacterPanelLogic.m_pIns.PreSeeRoleType != HeroType.IronFaceMan)
        {
            if ((expressionLogicObj = CurrentModel.GetComponent<ExpressionLogic>()) != null)//获取当前模型的表情脚本（钢铁侠是机械模型，没有表情）
                expressionLogicObj.MadeAFaceReset();                                        //表情脚本调用表情设置函数
        }

        SetHeroWing();
    }

    /// <summary>
    /// Runs SwitchCloth with the model's HeroSuitManager before reading the renderers, so the list
    /// handed to SpeedManager reflects the suit now applied.
    /// </summary>
    public void SetHeroRender()
    {
        RoleAnimEvent roleAnimEvent = CurrentModel.GetComponent<RoleAnimEvent>();

        roleAnimEvent.SwitchCloth(CurrentModel.GetComponent<HeroSuitManager>());

        List<Renderer> rendereers = roleAnimEvent.GetModelRendererLst();
        CurrentRenderer = new Renderer[rendereers.Count];
        for (int i = 0; i < rendereers.Count; i++)
        {
            CurrentRenderer[i] = rendereers[i];
        }
        SpeedManager.m_pIns.SetRenderer(CurrentRenderer);

    }

    public void SetHeroWing()
    {
        // The wing is shown only when the current hero type is at its maximum level, and hidden
        // otherwise.
        if (GameRunningData.m_pIns.RoleLevelMax(GameRunningData.m_pIns.CurHeroType) == true)
        {
            CurHero.ShowHeroWing();
        }
        else
        {
            CurHero.HideHeroWing();
        }
    }

    /// <summary>
    /// 游戏开始时调用 恢复扮脸
    /// </summary>
    public void GameStart()
    {
        // Resets the expression of whichever model last set expressionLogicObj. It does nothing if
        // no expression script has been found yet.
        if (expressionLogicObj != null)
            expressionLogicObj.MadeAFaceReset();
    }
}
