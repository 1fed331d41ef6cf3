/*
 * Plays audio through the AudioSource on the same GameObject and follows the settings controller's
 * music toggle. Playback starts when music is switched on and stops when it is switched off.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Assets.Code.Controller;

namespace Polandball.Code.View
{
	public class AudioSettingsView : MonoBehaviour 
	{
        private AudioSource source;
		
		public AudioSettingsView()
		{
		
		}

		void Awake()
		{
			source = GetComponent<AudioSource> ();
            // Starts silent, so playback begins only through the music toggle or PlaySound.
            source.Stop();
		}

		void Start()
		{
            ManagerController.Instance.GetSettingsController().OnChangeAudioMusic += AudioMusic_OnChangeAudioMusic;
		}

        private void AudioMusic_OnChangeAudioMusic(bool isOn)
        {
            if (source == null)
            {
                return;
            }

            if (isOn)
            {
                source.Play();
            }
            else
            {
                source.Stop();
            }
        }

		void Update()
		{
		}

		/// <summary>
		/// Replaces the current clip, which cuts off whatever was playing.
		/// </summary>
		public void PlaySound(AudioClip clip)
		{
			source.clip = clip;
			source.Play();
		}

		public bool IsPlaying()
		{
			return source.isPlaying;
		}

		public void Stop()
		{
			source.Stop ();
		}
	}

}
