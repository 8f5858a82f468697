/*
 * Turns two gears in opposite directions by 120 degrees for each StartRotate call, at 360 degrees
 * per second, and exposes the most recently awoken instance statically.
 */
using UnityEngine;

public class UI_RotateGear : MonoBehaviour {

	public GameObject	m_GearSmall;
	public GameObject	m_GearLarge;

	float				m_angle;
	bool				m_bStart;
	float				m_angleTarget;

	public static UI_RotateGear	m_pIns = null;

	void Awake(){
		m_pIns = this;
	}

	public void StartRotate(){
		m_angleTarget = m_angle + 120f;
		m_bStart = true;
	}

	void Update () {
		if(m_bStart == false){
			return;
		}

		m_angle += Time.deltaTime * 360f;
		// Clamps any overshoot so each turn ends exactly on its 120-degree step.
		if(m_angle > m_angleTarget){
			m_angle = m_angleTarget;
			m_bStart = false;
		}

		m_GearLarge.transform.localRotation = Quaternion.AngleAxis(-m_angle, Vector3.forward);
		m_GearSmall.transform.localRotation = Quaternion.AngleAxis(m_angle, Vector3.forward);
	}
}
