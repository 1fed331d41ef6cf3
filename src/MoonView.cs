/*
 * Keeps this object at the rocket's x position and ends the game when the player touches its
 * trigger. The rocket transform is fetched once, on the first Update. A player contact starts a
 * timer, and FINISH_DURATION seconds later the finish panel appears; ResetFinishEvent, also run
 * from Awake, hides the panel and cancels a pending timer.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.View;

public class MoonView : MonoBehaviour {

	private Transform m_rocketTransform;
	
	private bool m_rocketCached;
	private float m_finishGameTimer;
	private const float FINISH_DURATION = 1;
	
	private bool m_finishedGame;
	
	[SerializeField] private GameObject FinishGamePanel;
	
	void Awake () 
	{
		ResetFinishEvent ();
	}
	
	public void ResetFinishEvent()
	{
		FinishGamePanel.SetActive (false);
		m_finishedGame = false;
	}

	void Update () 
	{
		if (!m_rocketCached) 
		{
			m_rocketTransform = ManagerController.Instance.GetRocketController().GetRigidBody().transform;
			m_rocketCached = true;
		}
		transform.position = new Vector3(m_rocketTransform.position.x,transform.position.y,transform.position.z);

		if (m_finishedGame) {
			if(Time.time - m_finishGameTimer >= FINISH_DURATION)
			{
				Debug.LogError ("Moon View");
				// Clearing the flag makes the panel activate once per contact rather than on every
				// later frame.
				m_finishedGame = false;
				FinishGamePanel.SetActive(true);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		
		var actorTypeView = col.gameObject.GetComponent<ActorTypeView>();
		
		if(actorTypeView!=null)
		{
			if (actorTypeView.GetActorType() == GameTaxonomy.ACTOR_TYPE.PLAYER) {
				
				Debug.LogError ("Finished game. Starting Timer");
				
				m_finishedGame = true;
				m_finishGameTimer = Time.time;
				
			}
		}
	}
}
