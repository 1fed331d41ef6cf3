/*
 * Plays a one-shot swell on a prop's local scale. Rescale arms both axes, and Update then grows x
 * and y toward MaxScale at ScaleSpeed per second. Each axis turns back at the cap and stops once
 * it sinks to the scale captured on enable. Each axis has its own flag and sign, so the two can
 * finish at different times.
 */
using UnityEngine;

public class NPCPropRescaleOnCollision : MonoBehaviour
{

	[SerializeField]
	private Vector2 MaxScale;
	[SerializeField]
	private float ScaleSpeed;

    private Vector3 m_currentScale;
    private Vector3 m_initialScale;

    private bool m_ScaleX = true;
    private bool m_ScaleY = true;

    private int m_signX = 1;
    private int m_signY = 1;

	private void OnEnable ()
	{
		m_initialScale = transform.localScale;

        // Enabling leaves the prop idle until Rescale is called.
        m_ScaleX = m_ScaleY = false;
	}

	private void Update ()
	{
		m_currentScale = transform.localScale;
		if(m_ScaleX)
		{
            m_currentScale.x += m_signX * ScaleSpeed * Time.deltaTime;

			// Example: with an initial 1, MaxScale.x 1.5 and speed 2, x rises for 0.25 s, is
			// clamped, then falls for 0.25 s back to 1.
			if (m_currentScale.x > MaxScale.x)
            {
                m_signX = -1;
                m_currentScale.x = MaxScale.x;
            }
            if (m_currentScale.x < m_initialScale.x)
			{
				m_currentScale.x = m_initialScale.x;
				m_ScaleX = false;
                m_signX = 1;
            }
		}
		if(m_ScaleY)
		{
			m_currentScale.y += m_signY * ScaleSpeed * Time.deltaTime;

			if (m_currentScale.y > MaxScale.y)
			{
				m_signY = -1;
				m_currentScale.y = MaxScale.y;
			}
			if (m_currentScale.y < m_initialScale.y)
			{
				m_currentScale.y = m_initialScale.y;
				m_ScaleY = false;
				m_signY = 1;
			}            
		}
        transform.localScale = m_currentScale;
	}

	public void Rescale ()
	{
	    m_ScaleX = m_ScaleY = true;
        m_signX = m_signY = 1;
	}

}
