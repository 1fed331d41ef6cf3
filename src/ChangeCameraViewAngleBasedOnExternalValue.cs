/*
 * Drives the camera's field of view from the rocket's input and from equipped upgrades. Awake
 * caches the camera, subscribes to the upgrade controller's item-change event and sets the default
 * angle. An engine upgrade picks a default angle from 35 to 43 through ChangeDefaultViewAngle. A
 * booster upgrade sets the maximum angle to 50, 52 or 55. SetExternalValue takes boost, brake and
 * push flags, moves the stored angle at 10 degrees per second toward the maximum, the minimum or
 * back to the default, then clamps and applies it. ResetFOV snaps the view to the default.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

[RequireComponent(typeof(Camera))]
public class ChangeCameraViewAngleBasedOnExternalValue : MonoBehaviour
{
    Camera m_cam;
    /// <summary>
    /// m_newFOV keeps the current angle between calls; the two bounds are rebuilt on each
    /// SetExternalValue call and used only for clamping.
    /// </summary>
    float m_newFOV = 0, m_currentMaxViewAngle = 0, m_currentMinViewAngle = 0;
    [SerializeField]
    float MinViewAngle=30, DefaultViewAngle=35, MaxViewAngle=70;
    /// <summary>
    /// m_sign is the direction (+1 widen, -1 narrow, 0 hold); m_speed is in degrees per second.
    /// </summary>
    float m_sign=1f, m_speed=10;

    public void ChangeDefaultViewAngle(float angle){
        // Both bounds are exclusive, so an angle equal to MinViewAngle or MaxViewAngle is rejected
        // and 35 is used. Every engine value from 35 to 43 passes with a minimum of 30 and a
        // maximum of 50 or more.
        if (angle > MinViewAngle && angle < MaxViewAngle)
        {
            DefaultViewAngle = angle;
        }
        else
        {
            DefaultViewAngle = 35;
            Debug.LogError("Camera DefaultViewAngle set error. Value not between MinViewAngle and MaxViewAngle");
        }
        // The new default is applied at once and replaces whatever angle the camera had.
        ResetFOV(GameTaxonomy.ENDGAME.NONE);
    }

    void Awake()
    {
        m_cam = GetComponent<Camera>();
        ManagerController.Instance.GetUpgradeController().OnChangeItemEvent += ChangeCameraViewAngleBasedOnExternalValue_OnChangeItemEvent;
        // The ENDGAME argument is only there to match ResetFOV's signature; ResetFOV does not read
        // it.
        ResetFOV(GameTaxonomy.ENDGAME.NONE);
    }

    private void ChangeCameraViewAngleBasedOnExternalValue_OnChangeItemEvent(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
    {
        if (item == GameTaxonomy.PLAYER_ITEMS.ENGINE)
        {
            switch (model)
            {
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT:
                    ChangeDefaultViewAngle(35);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT:
                    ChangeDefaultViewAngle(36);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_V8:
                    ChangeDefaultViewAngle(37);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_FIREENGINE:
                    ChangeDefaultViewAngle(38);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_DRAGONENGINE:
                    ChangeDefaultViewAngle(39);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_BMW:
                    ChangeDefaultViewAngle(40);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_ROCKETENGINE:
                    ChangeDefaultViewAngle(41);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_HUBBLETELESCOPE:
                    ChangeDefaultViewAngle(42);
                    break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_UFO9:
                    ChangeDefaultViewAngle(43);
                    break;
                default:
                    ChangeDefaultViewAngle(35);
                    break;
            }
        }

        // A new MaxViewAngle is read at the next SetExternalValue call; the current angle is not
        // changed here.
        if (item == GameTaxonomy.PLAYER_ITEMS.BOOSTER)
        {
            switch (model)
            {
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B1:
                    MaxViewAngle = 50;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B2:
                    MaxViewAngle = 50;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B3:
                    MaxViewAngle = 50;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B4:
                    MaxViewAngle = 52;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B5:
                    MaxViewAngle = 52;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B6:
                    MaxViewAngle = 52;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B7:
                    MaxViewAngle = 55;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B8:
                    MaxViewAngle = 55;
                    break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B9:
                    MaxViewAngle = 55;
                    break;
                default:
                    MaxViewAngle = 50;
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetExternalValue(bool useBoost,bool brake, bool push)
    {
        // Each call starts from the full min–max range. The drift branches narrow one side to the
        // default, so a returning angle stops at the default instead of passing it.
        m_currentMinViewAngle = MinViewAngle;
        m_currentMaxViewAngle = MaxViewAngle;
        // Priority: boost or push first, then brake, then the drift back toward the default.
        if (useBoost == true || push == true)
        {
            m_currentMaxViewAngle = MaxViewAngle;
            m_sign = 1;
        }
        else if(brake == true)
        {
            m_currentMinViewAngle = MinViewAngle;
            m_sign = -1;
        }
        else if (m_newFOV >= MinViewAngle && m_newFOV < DefaultViewAngle)
        {
            m_currentMaxViewAngle = DefaultViewAngle;           
            m_sign = 1;
        }
        else if (m_newFOV > DefaultViewAngle && m_newFOV <= MaxViewAngle)
        {
            m_currentMinViewAngle = DefaultViewAngle;          
            m_sign = -1;
        }
        else
        {
            m_sign = 0;
        }
        
        // Example: at 60 fps (deltaTime about 0.0167) one call moves 0.167 degrees, so boosting
        // from 35 to a maximum of 50 takes 1.5 s. Time.deltaTime is scaled, so at timeScale 0 the
        // angle does not move.
        m_newFOV += m_sign* m_speed * Time.deltaTime;

        // Example: released at 50 with default 35, the angle narrows 10 degrees per second and is
        // clamped at 35 instead of going below it.
        if (m_newFOV < m_currentMinViewAngle)
        {
            m_newFOV = m_currentMinViewAngle;
        }
        if (m_newFOV > m_currentMaxViewAngle)
        {
            m_newFOV = m_currentMaxViewAngle;
        }
        m_cam.fieldOfView = m_newFOV;
    }

    public void ResetFOV(GameTaxonomy.ENDGAME type)
    {
        // The camera and the stored value are set together, so the next SetExternalValue call
        // continues from the default.
        m_cam.fieldOfView = m_newFOV = DefaultViewAngle;
    }
}
