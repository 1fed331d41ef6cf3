/*
 * Its enable hook is empty, so the component changes no state.
 */
using UnityEngine;

public class NPCRandomOrientation : MonoBehaviour
{
	private void OnEnable()
	{
    }
}
