/*
 * Shows the ball while this object is enabled and moves it to ResetTransform's position each time;
 * hides the ball again when this object is disabled.
 */
using Assets.Code.Controller;
using Polandball.Code.Controller;
using UnityEngine;

public class ResetPolandballFinishGamePosition : MonoBehaviour {


    [SerializeField] private Transform Ball;
    [SerializeField] private Transform ResetTransform;

	// Use this for initialization
	void Start () {
		
	}

    private void ResetBall()
    {
        Ball.GetComponent<UnityJellySprite>().SetPosition(ResetTransform.position, true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnEnable()
    {
        // The ball is activated before SetPosition is called on its UnityJellySprite.
        Ball.gameObject.SetActive(true);
        ResetBall();
    }

    private void OnDisable()
    {
        Ball.gameObject.SetActive(false);
    }
}
