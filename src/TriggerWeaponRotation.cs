/*
 * On any 2D collision, starts the linked weapon spin and, at graphics detail 2, shows and plays
 * the weapon effect.
 */
using UnityEngine;
using Polandball.Code.Controller;

public class TriggerWeaponRotation : MonoBehaviour
{

    [SerializeField]
    private NPCWeaponRotate npcwr;

    [SerializeField]
    private GameObject WeaponEffect;

    private ParticleSystem particleSystem;

    // Use this for initialization
    void Start()
    {
        if (WeaponEffect != null)
        {
            // Cached once; the effect's particles play only if WeaponEffect carries a
            // ParticleSystem.
            particleSystem = WeaponEffect.GetComponent<ParticleSystem>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (npcwr != null)
        {
            npcwr.StartRotation();
        }

        // Only detail level exactly 2 shows the effect; lower settings skip it.
        if(ManagerController.Instance.GetSettingsController().GetGraphicsDetails() == 2 && WeaponEffect != null)
        {
            WeaponEffect.SetActive(true);

            if (particleSystem != null)
            {
                
                particleSystem.Play();
                
            }
        }

    }
}
