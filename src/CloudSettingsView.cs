/*
 * A component whose Start and Update callbacks do nothing.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

public class CloudSettingsView : MonoBehaviour {
	
	void Start () 
	{
	}
	
	
	void Update () 
	{
	}
}
