/*
 * Squashes an object on enable, then eases it back to unit scale and reports completion to an
 * NPCRescaleOnCollision. Update first widens x toward 1.15 and narrows y toward 0.75, then returns
 * both to 1. Reaching 1 fires an event bound to DecrementLayerNumber. That call lowers the counter
 * that stops ManageCollision from adding another parent layer.
 */
using UnityEngine;

public class NPCReturnToInitialScale : MonoBehaviour
{
	private delegate void DecrementLayerCount();

	[SerializeField]
	private NPCRescaleOnCollision MainSprite;

    private Vector3 m_scaledCollision = new Vector3(1.15f, 0.75f, 1.0f);
	private event DecrementLayerCount FinishedScaleResetEvent;

	private bool m_finishedRescale = false;
	private bool m_squashing = false;

	private Vector3 m_initialScale;
	private Vector3 m_scale;

	private const float RESCALE_SPEED = 0.6f;
	private const float SQUASH_SPEED = 1.9f;
	private void OnEnable()
	{
		FinishedScaleResetEvent += MainSprite.DecrementLayerNumber;
		m_finishedRescale = false;
		m_squashing = true;
        m_initialScale = Vector3.one;
	}

    private void Update()
    {
        m_scale = transform.localScale;
		if(m_squashing)
		{
			if(m_scale.x < m_scaledCollision.x)
			{
				m_scale.x += SQUASH_SPEED * Time.deltaTime;
			}
			if(m_scale.x > m_scaledCollision.x)
			{
				m_scale.x = m_scaledCollision.x;
			}

			if(m_scale.y > m_scaledCollision.y)
			{
				m_scale.y -= SQUASH_SPEED * Time.deltaTime;
			}
			if(m_scale.y < m_scaledCollision.y)
			{
				m_scale.y = m_scaledCollision.y;
			}

			// The clamps above land each axis exactly on its target, so this check succeeds. Since
			// z is never changed, the object's z scale must already be 1.
			if(m_scale == m_scaledCollision)
			{
				m_squashing = false;
			}
		}
		else
		{
			if(!m_finishedRescale)
			{
				if(m_scale.x > m_initialScale.x)
				{
					m_scale.x -= RESCALE_SPEED * Time.deltaTime;
				}

				if(m_scale.x < m_initialScale.x)
				{
					m_scale.x = m_initialScale.x;
				}

				if(m_scale.y < m_initialScale.y)
				{
					m_scale.y += RESCALE_SPEED * Time.deltaTime;
				}

				if(m_scale.y > m_initialScale.y)
				{
					m_scale.y = m_initialScale.y;
				}

				if(m_scale == m_initialScale)
				{
					FinishedScaleResetEvent();
					m_finishedRescale = true;
				}
				
			}
		}

        transform.localScale = m_scale;
    }
}
