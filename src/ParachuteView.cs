/*
 * Unfolds a parachute on each enable: it points the object up and starts from zero x and y scale.
 * Update then grows each axis at its own random rate of 0.5 to 1.15 per second until both reach 1,
 * so the opening takes roughly 0.9 to 2 seconds.
 */
using UnityEngine;
using Polandball.Code.Controller;
using System;

public class ParachuteView : MonoBehaviour
{
	private Transform m_Tr;

    private Vector3 m_fullScale = new Vector3(1, 1, 1);
    private Vector3 m_scale;

	private float m_minScaleSpeed = .5f;
	private float m_maxScaleSpeed = 1.15f;

	private bool m_scaleOn;

	private void OnEnable()
    {
		m_scaleOn = true;
        m_Tr = transform;
        m_Tr.up = Vector3.up;
        m_Tr.localScale = new Vector3(0, 0, 1);
    }

    private void Update()
    {
		if(m_scaleOn)
		{
			m_scale = m_Tr.localScale;

			m_scale.x += UnityEngine.Random.Range(m_minScaleSpeed, m_maxScaleSpeed) * Time.deltaTime;
			if(m_scale.x > m_fullScale.x)
			{
				m_scale.x = m_fullScale.x;
			}

			m_scale.y += UnityEngine.Random.Range(m_minScaleSpeed, m_maxScaleSpeed) * Time.deltaTime;
			if(m_scale.y > m_fullScale.y)
			{
				m_scale.y = m_fullScale.y;
			}
			
			m_Tr.localScale = m_scale;

            if (m_scale == m_fullScale)
            {
                m_scaleOn = false;
            }

		}
    }
}
