/*
 * Holds a reference to an explosion manager and receives 2D collision callbacks.
 */
using UnityEngine;
using Polandball.Code.Model.Taxonomy;

public class ExplodeOnCollision : MonoBehaviour {

	[SerializeField] private ExplosionViewManager EM;

	void Start () 
	{
	}
	

	void OnCollisionEnter2D(Collision2D collision)
	{


	}
}
