/*
 * Destroys its object once TimeToDie seconds of scaled time have passed since it was last enabled.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

	[SerializeField] private float TimeToDie;

	private float m_startTime;

	void OnEnable()
	{
		m_startTime = Time.time;
	}

	void Update () 
	{
		if(Time.time - m_startTime > TimeToDie)
		{
			Destroy(gameObject);
		}
	}
}
