/*
 * Rocks the object around z between MinAngle and MaxAngle, reversing direction at each bound;
 * RotateToRight picks the first direction.
 */
using UnityEngine;

public class NPCBikeRotationView : MonoBehaviour {
	[SerializeField] private float MaxAngle = 90;
	[SerializeField] private float MinAngle = 60;
	[SerializeField] private float RotationSpeed;
	[SerializeField] private bool RotateToRight;
	private int m_sign = 1;
	private Vector3 m_Rotation;
	void Start () 
	{
		if (RotateToRight) {
			m_sign = 1;
		} 
		else {
			m_sign = -1;
		}
	}
	
	void Update () 
	{
		// The angle is read back from the transform each frame; with bounds 60 to 90 and
		// RotationSpeed 30, one sweep takes 1 s.
		m_Rotation = transform.localRotation.eulerAngles;
		m_Rotation.z += m_sign * RotationSpeed * Time.deltaTime;
		
		if (m_Rotation.z > MaxAngle) {
			m_Rotation.z = MaxAngle;
			m_sign *= -1;
		}
		
		if (m_Rotation.z < MinAngle) {
			m_Rotation.z = MinAngle;
			m_sign *= -1;
		}
		
		transform.localRotation = Quaternion.Euler(m_Rotation);
	}
}
