/*
 * Spins an object through one full turn about local z when StartRotation is called, then stops.
 * Enabling restores the last stored rotation and clears any spin in progress.
 */
using UnityEngine;

public class NPCWeaponRotate : MonoBehaviour
{
    private bool m_canRotate;
    private Vector3 m_Rot = Vector3.zero;

    private void OnEnable()
    {
        transform.localRotation = Quaternion.Euler(m_Rot);
        m_canRotate = false;
    }

    private void Update()
    {
        if (m_canRotate)
        {
            m_Rot = transform.localRotation.eulerAngles;
            m_Rot.z += 1000f * Time.deltaTime;

            // At 1000 degrees per second one turn takes about 0.36 s.
            if (m_Rot.z > 360)
            {
                m_Rot.z = 0;
                m_canRotate = false;
            }

            transform.localRotation = Quaternion.Euler(m_Rot);
        }
    }

    public void StartRotation()
    {
        m_canRotate = true;
        m_Rot = transform.localRotation.eulerAngles;
        m_Rot.z = 0;
        transform.localRotation = Quaternion.Euler(m_Rot);
    }
}
