/*
 * Switches an NPC's effect object off while the rocket is far away and back on when it returns. If
 * the graphics detail setting is below 2, Start turns the effect off for good and Update does
 * nothing.
 */
using UnityEngine;
using Polandball.Code.Controller;

public class NPCStopEfx : MonoBehaviour {

    [SerializeField]
    private GameObject Effect;
    private bool iStopped = false;
    private bool iAlreadyStop = false;

    private bool isLowSetting = false;

    // Use this for initialization
    void Start () {

        if(ManagerController.Instance.GetSettingsController().GetGraphicsDetails() < 2)
        {
            Effect.SetActive(false);
            isLowSetting = true;

        }
        else
        {
            Effect.SetActive(true);
            isLowSetting = false;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {

        if(isLowSetting)
        {
            return;
        }

        float radius = ManagerController.Instance.GetSpawnerController().GetRadius();
        float playerX = ManagerController.Instance.GetRocketController().GetPositionX();
        float playerY = ManagerController.Instance.GetRocketController().GetPositionY();

        // Distance is tested per axis as a square box: with radius 10, the effect stops once the
        // rocket is more than 12 units away in x or in y.
        if(Mathf.Abs(transform.position.x - playerX) > radius*1.2f || Mathf.Abs(transform.position.y - playerY) > radius * 1.2f )
        { 
            if(!iStopped && !iAlreadyStop)
            {
                Effect.SetActive(false);
                iAlreadyStop = true;
                iStopped = true;
            }
               
        }
        else
        {
            if(iStopped)
            {
                Effect.SetActive(true);
                iStopped = false;
                iAlreadyStop = false;
            }
            
        }
        


    }
}
