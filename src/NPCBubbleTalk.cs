/*
 * Holds serialized data for a speech bubble: a sprite, dialogue lines, dialogue clips and four
 * corner transforms, on an object that must also carry an AudioSource. Start and Update do
 * nothing.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using Assets.Code.Controller;

[RequireComponent(typeof(AudioSource))]
public class NPCBubbleTalk : MonoBehaviour
{
	[SerializeField] private Sprite Bubble;
	[SerializeField] private string[] DialogueLines;
	[SerializeField] private AudioClip[] DialogueClips;
	[SerializeField] private Transform UpperLeft;
	[SerializeField] private Transform UpperRight;
	[SerializeField] private Transform LowerLeft;
	[SerializeField] private Transform LowerRight;
	
	void Start()
	{
		
	}

	void Update()
	{}
	
}
