using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;

public class UIChangeGameStateOnClick : MonoBehaviour {

    [SerializeField] private GameTaxonomy.PLAYER_MODE NextState;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Button hook that switches to NextState, which is chosen per button in the Inspector.
    /// </summary>
    public void OnClick()
    {
        ManagerController.Instance.ChangePlayerState(NextState);
    }
}
