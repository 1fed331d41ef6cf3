using UnityEngine;

public class DisableOnStart : MonoBehaviour {

    private bool m_disabled = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Turns the object off in its first Update, after Start has run.
        if (!m_disabled)
        {
            this.gameObject.SetActive(false);
            m_disabled = true;
        }
	}
}
