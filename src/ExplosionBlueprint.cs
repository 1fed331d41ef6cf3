/*
 * When enabled, shows the assigned explosion object and plays the assigned clip on its required
 * AudioSource, so both setters must run before it becomes active.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ExplosionBlueprint : MonoBehaviour {

	[SerializeField] private AudioClip Clip;
	[SerializeField] private GameObject Explosion;

	public void SetClip(AudioClip clip)
	{
		Clip = clip;
	}

	public void SetExplosion(GameObject explo)
	{
		Explosion = explo;
	}
	
	void OnEnable()
	{
		Explosion.SetActive (true);
		// make explosion visible
		GetComponent<AudioSource>().clip = Clip;
		GetComponent<AudioSource>().Play();
	}
	
	
	void Update () 
	{
	}
}
