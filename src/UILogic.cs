using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The UI root: its panels by name, the one on screen, and the panels to go back to. A panel is
/// the child of the UI root named after its PANEL_NAME, or else is made from Resources/Panel.
/// </summary>
public class UILogic : MonoBehaviour
{
    public static UILogic m_pIns;

    /// <summary>
    /// Where the pop-up tips are put.
    /// </summary>
    public Transform PopPackageRootTrans;

    private IDictionary<PANEL_NAME, GameObject> panelMap = new Dictionary<PANEL_NAME, GameObject>();

    private Stack<PANEL_NAME> lastPanelStack = new Stack<PANEL_NAME>();

    public PANEL_NAME CurPanelName { get; private set; }

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// The backdrop behind the full-screen panels, such as the slot machine.
    /// </summary>
    public UISprite BackGround;

    /// <summary>
    /// The run's item progress bars.
    /// </summary>
    public GameObject ItemProgress;

    public void SetBackGround(bool _show)
    {
        BackGround.gameObject.SetActive(_show);
    }

    public void HideItemProgress()
    {
        ItemProgress.SetActive(false);
    }

    /// <summary>
    /// Takes the extra panels, those registered but not brought in (the slot machine, the
    /// wheel), off the screen; the panel brought in stays.
    /// </summary>
    public void ExPanel()
    {
        foreach (KeyValuePair<PANEL_NAME, GameObject> panel in panelMap)
        {
            if (panel.Key != CurPanelName)
            {
                panel.Value.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finds or makes the panel and wakes it, so its logic is there to be called; a panel woken
    /// again comes back over the one on screen (the slot machine at a run's end).
    /// </summary>
    public void RegistPanel(PANEL_NAME _name)
    {
        if (panelMap.ContainsKey(_name))
        {
            panelMap[_name].SetActive(true);
            return;
        }
        Transform panelTrans = transform.Find(_name.ToString());
        GameObject panel = panelTrans != null ? panelTrans.gameObject : (GameObject)Instantiate(Resources.Load("Panel/" + _name, typeof(GameObject)));
        panel.name = _name.ToString();
        panel.transform.parent = transform;
        panel.SetActive(true);
        panelMap.Add(_name, panel);
    }

    /// <summary>
    /// Hides the panel on screen and shows this one.
    /// </summary>
    public void BringIn(PANEL_NAME _name)
    {
        if (CurPanelName != _name && panelMap.ContainsKey(CurPanelName))
        {
            panelMap[CurPanelName].SetActive(false);
        }
        CurPanelName = _name;
        RegistPanel(_name);
    }

    /// <summary>
    /// Records a panel that BringLastPanelIn goes back to.
    /// </summary>
    public void PushPanel(PANEL_NAME _name)
    {
        lastPanelStack.Push(_name);
    }

    /// <summary>
    /// Goes back to the last panel recorded; the pause panel stays the way back until the run is
    /// left (DropPanel).
    /// </summary>
    public void BringLastPanelIn()
    {
        if (lastPanelStack.Count > 0)
        {
            BringIn(lastPanelStack.Peek() == PANEL_NAME.PAUSE_PANEL ? lastPanelStack.Peek() : lastPanelStack.Pop());
        }
    }

    /// <summary>
    /// Takes a panel off the way back wherever it is recorded.
    /// </summary>
    public void DropPanel(PANEL_NAME _name)
    {
        lastPanelStack = new Stack<PANEL_NAME>(lastPanelStack.Where(name => name != _name).Reverse());
    }
}
