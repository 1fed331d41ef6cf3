/*
 * Spawns explosions: a random explosion prefab at the given position, plus a copy of Blueprint
 * parented to it that plays a random clip.
 */
using UnityEngine;

public class ExplosionViewManager : MonoBehaviour {

	[SerializeField] private AudioClip[] Clips;
	[SerializeField] private GameObject[] Explosions;
	
	[SerializeField] private GameObject Blueprint; // Prefab with AudioSource & Explosions' Animation Controller


	void Start () 
	{
		
	}

	void Update () 
	{
		Debug.Log("expl");
	}

	public void InstantiateExplosion(Vector3 position)
	{
		// The clip and explosion are written onto Blueprint itself before it is copied, so the new
		// copy carries them when its OnEnable plays the sound.
		Blueprint.GetComponent<ExplosionBlueprint> ().SetClip (Clips[Random.Range(0, Clips.Length)]);  // Explosion audios

		var explosion = (GameObject)Instantiate(Explosions[Random.Range(0, Explosions.Length)], position, Quaternion.identity);	
		Blueprint.GetComponent<ExplosionBlueprint> ().SetExplosion(explosion);

		var instantiated = Instantiate(Blueprint);
		instantiated.transform.position = position;
		instantiated.transform.parent = explosion.transform;

		instantiated.SetActive (true);
	}

}
