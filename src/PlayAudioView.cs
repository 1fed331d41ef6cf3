/*
 * Plays a serialized clip on the required AudioSource, either looping from Start or once per
 * physics contact, depending on the chosen trigger type.
 */
using UnityEngine;
using Polandball.Code.Controller;

[RequireComponent(typeof(AudioSource))]
public class PlayAudioView : MonoBehaviour
{
	public enum AUDIO_TRIGGER_TYPE
	{
		ON_COLLISION = 0,
		LOOP,
	}

	[SerializeField]
	private AudioClip clip;
	[SerializeField]
	private AUDIO_TRIGGER_TYPE AudioTriggerType = AUDIO_TRIGGER_TYPE.ON_COLLISION;

	private AudioSource m_audioSource;

	

	// Use this for initialization
	void Start ()
	{
		m_audioSource = GetComponent<AudioSource>();
		m_audioSource.clip = clip;
		if (AudioTriggerType == AUDIO_TRIGGER_TYPE.LOOP)
		{
			m_audioSource.loop = true;
			m_audioSource.Play();
		}
		else
		{
			m_audioSource.loop = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnCollisionEnter(Collision collision) 
	{
		if (AudioTriggerType == AUDIO_TRIGGER_TYPE.ON_COLLISION)
		{
			// PlayOneShot layers each hit over any sound already playing instead of restarting it.
			m_audioSource.PlayOneShot(clip);
		}

	}
}
