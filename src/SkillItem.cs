/*
 * Shows one skill row: hides it for SkillType.NULL, or else fills in its description and switches
 * the label text and colours between the unlocked and locked looks.
 */
using UnityEngine;

public class SkillItem : MonoBehaviour
{
    [SerializeField]
    UILabel skillDesc;//技能描述
    [SerializeField]
    UILabel lockDesc;//解锁等级
    [SerializeField]
    GameObject getObj;
    [SerializeField]
    UISprite maskSpr;

    public void Init(SkillType _skill, int _num, int _level, bool _get)
    {
        if (_skill == SkillType.NULL)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        // Every "X" in the configured description becomes _num, so "Gain X gold" with 5 reads
        // "Gain 5 gold".
        skillDesc.SetText(SkillManager.m_pIns.GetSkillConfig(_skill).SkillDesc.Replace("X",_num.ToString()));
        getObj.SetActive(_get);
        if (_get)
        {
            lockDesc.SetText("[ffffff]已 解 锁[-]");
            skillDesc.color = new Color(0, 0.49f, 0.41f);
            maskSpr.color = new Color(0.28f, 0.63f, 0.48f);
        }
        else
        {
            // Locked rows show the required level in yellow colour markup.
            lockDesc.SetText("[ffff00]Lv" + _level + "解锁[-]");
            skillDesc.color = new Color(0.36f, 0.65f, 0.69f);
            maskSpr.color = new Color(0.23f, 0.4f, 0.58f);
        }
    }
    //隐藏
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
