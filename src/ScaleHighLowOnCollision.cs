using UnityEngine;

/// <summary>
/// This component has no behaviour; both Unity callbacks are empty.
/// </summary>
public class ScaleHighLowOnCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
