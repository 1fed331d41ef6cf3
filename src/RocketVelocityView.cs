/*
 * Exposes the 2D velocity of a serialized Rigidbody2D to other code through GetVelocity.
 */
using Polandball.Code.View;
using UnityEngine;

public class RocketVelocityView : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rigidBody;

    void Start ()
    {

    }
	
	void Update ()
    {
		
	}

    public Vector2 GetVelocity()
    {
        return rigidBody.velocity;
    }
}
