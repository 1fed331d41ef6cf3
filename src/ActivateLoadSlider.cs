using UnityEngine;

public class ActivateLoadSlider : MonoBehaviour 
{
    [SerializeField]
    private GameObject LoadPanel;

    public ActivateLoadSlider()
    {

    }
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The body is empty, so clicking has no effect.
    /// </summary>
    public void OnClick()
    {
    }
}
