/*
 * Swings an object back and forth about its local y axis between MinAngle and MaxAngle at
 * RotationSpeed degrees per second. It starts in the direction RotateToRight selects.
 */
using UnityEngine;

public class NPCWingRotationView : MonoBehaviour {

    [SerializeField]
    private float RotationSpeed;
    [SerializeField]
    private bool RotateToRight;

	[SerializeField]
	private float MaxAngle = 90f;
	[SerializeField]
	private float MinAngle = 60f;

	private Vector3 m_Rotation;
    private int m_sign = 1;

    void Start()
    {
        m_sign = RotateToRight ? 1 : -1;
    }

    // Update is called once per frame
    void Update ()
	{
		// Rotate with delta values
		m_Rotation = transform.localRotation.eulerAngles;
		m_Rotation.y += m_sign * RotationSpeed * Time.deltaTime;

		
		// Check bounds
		if (m_Rotation.y >  MaxAngle)
		{
			m_Rotation.y = MaxAngle;
            m_sign = -m_sign;
		}
		if (m_Rotation.y <  MinAngle)
		{
			m_Rotation.y = MinAngle;
		    m_sign = -m_sign;
		}

		transform.localRotation = Quaternion.Euler(m_Rotation);
	}
}
