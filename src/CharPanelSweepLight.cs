/*
 * Plays a looping sweep-light animation by switching on one SweepLight object at a time, then
 * pausing for WaitTime before the next pass.
 */
using UnityEngine;

public class CharPanelSweepLight : MonoBehaviour
{
    public GameObject[] SweepLight;

    public float ChangePicTime = 0.1f;
    public float WaitTime = 1.0f;

    bool isStart;

    float m_Timer;
    float m_HoldOnTimer;
    int picNumber = 0;

    void Start()
    {
        for (int i = 0; i < SweepLight.Length; i++)
        {
            SweepLight[i].SetActive(false);
        }
    }

    /// <summary>
    /// With 3 images and the defaults, after a 1.0 s pause images 0, 1 and 2 show at 0.1 s steps,
    /// all are hidden at 0.4 s, and the pause starts again; resetting the timers to 0 drops any
    /// overshoot.
    /// </summary>
    void Update()
    {
        if (isStart)
        {
            m_Timer += Time.deltaTime;
            if (m_Timer >= ChangePicTime)
            {
                m_Timer = 0;
                allSetFalse();
                if (picNumber >= SweepLight.Length)
                {
                    isStart = false;
                    picNumber = 0;
                }
                else
                {
                    SweepLight[picNumber].SetActive(true);
                    picNumber++;
                }
            }
        }

        if (!isStart)
        {
            m_HoldOnTimer += Time.deltaTime;
            if (m_HoldOnTimer >= WaitTime)
            {
                m_HoldOnTimer = 0;
                isStart = true;
            }
        }
    }

    void allSetFalse()
    {
        for (int i = 0; i < SweepLight.Length; i++)
        {
            SweepLight[i].SetActive(false);
        }
    }
}
