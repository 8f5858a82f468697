/*
 * Switches a main camera and a UI camera between setups for a main panel and a character panel,
 * reached through a static instance, with each Set method paired with a Reset counterpart.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public Camera MainCamera;
    public Camera UICamera;

    /// <summary>
    /// Null until Awake runs; a later instance's Awake overwrites it.
    /// </summary>
    public static CameraController m_pIns = null;
    // Use this for initialization
    private void Awake()
    {
        m_pIns = this;
    }

    public void MainPanelRoleSetCamera()
    {
        MainCamera.SetViewArea(0.3f, 60);

        // Higher depth renders later, so the UI camera draws over the main camera here; the reset
        // method swaps the order back.
        MainCamera.depth = 0;
        UICamera.depth = 1;
    }

    public void MainPanelRoleResetCamera()
    {
        MainCamera.SetViewArea(-3f, 10);

        MainCamera.depth = 1;
        UICamera.depth = 0;
    }

    public void CharacterPanelRoleSetCamera()
    {
        MainCamera.orthographic = true;
        MainCamera.SetViewArea(-3, 10);

        UICamera.depth = 0;

        // The reset method moves only x back to 0 and keeps y and z.
        MainCamera.transform.localPosition =  new Vector3(-44.7f, 0.072f, -2);
    }

    public void CharacterPanelRoleResetCamera()
    {
        MainCamera.transform.localPosition = new Vector3(0, 0.072f, -2);
    }
}
