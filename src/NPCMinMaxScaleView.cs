/*
 * A component whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class NPCMinMaxScaleView : MonoBehaviour {
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
