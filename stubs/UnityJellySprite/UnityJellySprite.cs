// Stand-in for the Jelly Sprite asset's UnityJellySprite (not the asset's code): a soft-body
// sprite here is one plain body, so SetPosition moves it.
using UnityEngine;

public class UnityJellySprite : MonoBehaviour
{
	// moves the body to position; resetVelocity also stops it
	public void SetPosition(Vector3 position, bool resetVelocity)
	{
		transform.position = position;
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		if (body != null)
		{
			body.position = position;
			if (resetVelocity)
			{
				body.velocity = Vector2.zero;
				body.angularVelocity = 0;
			}
		}
	}
}
