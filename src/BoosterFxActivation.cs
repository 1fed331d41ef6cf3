/*
 * Shows the two booster particle effects while the rocket's boost is on, and stops them shortly
 * after it ends. Start hides both effect objects, caches their particle systems and subscribes to
 * three rocket controller events, but only when the player mode is neither MENU nor NONE. Turning
 * boost on starts both effects at once. Turning it off only records the time, and Update stops the
 * emitters once 0.3 s have passed. The end-game handler and OnDisable share the m_unsubscribed
 * flag, so the handlers are removed at most once.
 */
using UnityEngine;
using Polandball.Code.Model;
using Polandball.Code.ControllerInterface;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

public class BoosterFxActivation : MonoBehaviour{

    [SerializeField]
    GameObject boosterFx1, boosterFx2;
    ParticleSystem particleB1, particleB2, particleSmoke;
    [SerializeField]
    ParticleSystem particleB1Child, particleB2Child;
    /// <summary>
    /// Set when boost is released and cleared once Update has stopped the emitters, so the delayed
    /// stop runs once per release.
    /// </summary>
    bool stop; //used to optimize Fx 
    /// <summary>
    /// Time.time at the moment boost was released; Update measures the 0.3 s delay from it.
    /// </summary>
    float PrevTime;

    /// <summary>
    /// Both removal paths check this flag, so when the game ends and the object is later disabled,
    /// the second removal does nothing.
    /// </summary>
    int m_unsubscribed = 0; //if = 1 method was called

    void Start()
    {
        // In MENU or NONE mode no setup happens: the effect objects keep their scene state and no
        // events are subscribed.
        if (ManagerController.Instance.PlayerMode != GameTaxonomy.PLAYER_MODE.MENU && ManagerController.Instance.PlayerMode != GameTaxonomy.PLAYER_MODE.NONE) {
            boosterFx1.SetActive(false);
            boosterFx2.SetActive(false);
            particleB1 = boosterFx1.GetComponent<ParticleSystem>();
            particleB2 = boosterFx2.GetComponent<ParticleSystem>();
            ManagerController.Instance.GetRocketController().OnBoostActive += BoosterFxActivation_OnBoostActive;
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += BoosterFxActivation_OnBeforeEndGameEvent;
            ManagerController.Instance.GetRocketController().EndGameEvent += BoosterFxActivation_EndGameEvent;
        }
    }

    private void OnDisable()
    {
        if (m_unsubscribed == 0)
        {
            ManagerController.Instance.GetRocketController().OnBoostActive -= BoosterFxActivation_OnBoostActive;
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent -= BoosterFxActivation_OnBeforeEndGameEvent;
            ManagerController.Instance.GetRocketController().EndGameEvent -= BoosterFxActivation_EndGameEvent;
            m_unsubscribed = 1;
        }
    }

    private void BoosterFxActivation_EndGameEvent(GameTaxonomy.ENDGAME type)
    {
        if (m_unsubscribed == 0)
        {
            ManagerController.Instance.GetRocketController().OnBoostActive -= BoosterFxActivation_OnBoostActive;
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent -= BoosterFxActivation_OnBeforeEndGameEvent;
            ManagerController.Instance.GetRocketController().EndGameEvent -= BoosterFxActivation_EndGameEvent;
            m_unsubscribed = 1;
        }
    }

    private void BoosterFxActivation_OnBeforeEndGameEvent(GameTaxonomy.BEFORE_END_TYPE t)
    {
        // Unlike the boost-off path, this stops emission and hides both effect objects
        // immediately, with no delay.
        particleB1.Stop();
        particleB2.Stop();
        boosterFx1.SetActive(false);
        boosterFx2.SetActive(false);
    }

    void BoosterFxActivation_OnBoostActive(bool isActive)
    {
        // Booster effects exist only at graphics detail level 2; at any other level both on and
        // off are ignored and stop is left unchanged.
        if(ManagerController.Instance.GetSettingsController().GetGraphicsDetails() != 2)
        {
            return;
        }
        if (isActive == true)
        {
            stop = false;
            boosterFx1.SetActive(true);
            particleB1.Play();
            boosterFx2.SetActive(true);
            particleB2.Play();
        }
        else
        {
            // Stopping is deferred. Example: release at 10.0 s means the emitters stop on the
            // first frame after 10.3 s; the objects stay active, only emission stops.
            stop = true;
            PrevTime = Time.time;
        }
    }

    // Update is called once per frame
    void Update() {
        // Also requires PLAYING, so a pending stop waits while paused. If boost turns on again
        // within 0.3 s, the handler clears stop and the emitters keep playing.
        if (stop && ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING && ManagerController.Instance.GetSettingsController().GetGraphicsDetails() == 2 && Time.time - PrevTime > 0.3f)
        {
            particleB1.Stop();
            particleB2.Stop();
            stop = false;
        }
    }
}
