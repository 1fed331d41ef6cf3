using UnityEngine;
using Polandball.Code.Controller;

/// <summary>
/// On a hit in PLAYING mode near the rocket, this wraps the object in a new parent layer that faces
/// the player. It also resets the object's scale and restarts the prop animations.
/// </summary>
public class NPCRescaleOnCollision : MonoBehaviour
{
	[SerializeField]
	private Transform PlayerTransform;
	[SerializeField]
	private Transform CurrentParent;
	[SerializeField]
	private GameObject NewParentingLayer;
	[SerializeField]
	private NPCPropRescaleOnCollision [] NPCProps;

    private GameObject m_newParent;
	private int m_layerNumber;
    private int m_newLayerCounter = 0;
	private Vector3 m_initialScale;


	private void OnEnable()
	{
	    m_layerNumber = 1;
        m_newLayerCounter = 0;
        m_initialScale = transform.localScale;
	}

	private void Update ()
	{
	    
	}

    private void OnCollisionEnter2D(Collision2D col)
    {
        ManageCollision(col.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        ManageCollision(col.gameObject);
    }

    private void ManageCollision(GameObject maybePlayer)
    {
        if (ManagerController.Instance.PlayerMode != Polandball.Code.Model.Taxonomy.GameTaxonomy.PLAYER_MODE.PLAYING)
        {
            return;
        }

        // The hit counts only within 1.5 × spawner radius on each axis, which is a square rather
        // than a circle. Example: radius 10 allows 15 on x and on y.
        float radius = ManagerController.Instance.GetSpawnerController().GetRadius();

        float playerX = ManagerController.Instance.GetRocketController().GetPositionX();
        float playerY = ManagerController.Instance.GetRocketController().GetPositionY();

        // If this NPC is more than 1.5 times the radius from the rocket, ignore it
        if (Mathf.Abs(transform.position.x - playerX) > radius * 1.5)
        {
            return;
        }

        if (Mathf.Abs(transform.position.y - playerY) > radius * 1.5)
        {
            return;
        }
        
		// Only one layer at a time. Further hits are ignored until DecrementLayerNumber brings the
		// counter back to 0.
		if(m_newLayerCounter <= 0)
		{
			m_newParent = Instantiate(NewParentingLayer);
			m_newParent.SetActive(true);
			m_newParent.transform.up = (PlayerTransform.position - transform.position).normalized;
			m_newParent.transform.SetParent(CurrentParent);
			m_newParent.transform.localPosition = Vector3.zero;
			// Layers are named by their count, starting at "1".
			m_newParent.name = m_layerNumber.ToString();

			// Each layer nests inside the previous one, because the next hit parents to this new
			// layer.
			CurrentParent = m_newParent.transform;
			transform.SetParent(CurrentParent);
			CurrentParent.localScale = Vector3.one;

			transform.localScale = m_initialScale;
			
			m_layerNumber++;
			m_newLayerCounter++;
			foreach(NPCPropRescaleOnCollision npc in NPCProps)
			{
				npc.Rescale();
			}
		}
    }

	public void DecrementLayerNumber ()
    {
        if(m_newLayerCounter > 0)
		{
			m_newLayerCounter--;
		}
    }
}
