/*
 * Holds one slot entry's label; InitItemDec sets its text.
 */
using UnityEngine;

public class QZItem : MonoBehaviour {

    public UILabel DesLab;
    public void InitItemDec(string info)
    {
        DesLab.SetText(info);
    }
}
