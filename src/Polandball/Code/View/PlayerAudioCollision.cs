/*
 * Plays the player's sound effects. PlaySoundCollision picks a clip for each actor type hit,
 * PlayRocketSound starts the engine clip, and a handler on the rocket controller's before-end
 * event plays the crash or parachute clip. Four AudioSettingsView players split the channels.
 * Country hits first try a voice through PlayingVoice, which keeps one shared 12-second cooldown,
 * and fall back to a squeak, punch, slingshot or country hit clip when the cooldown has not
 * passed. PlaySoundCollision, PlayRocketSound and the end-game handler each check the SFX setting
 * before playing.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{	
	public class PlayerAudioCollision : MonoBehaviour 
	{
		/// <summary>
		/// Index 0 is played directly for several actors and the random pickers index into this
		/// array, so it must hold at least one clip. The punch, fuel, crash and Trololo arrays need
		/// a clip too whenever their paths run.
		/// </summary>
		[SerializeField] private AudioClip[] audioclipHit_Squeak; 
		[SerializeField] private AudioClip audioclipHit_SlingShot; 
		[SerializeField] private AudioClip audioclipHit_Serbia; 
		[SerializeField] private AudioClip audioclipHit_Japan;
		[SerializeField] private AudioClip[] audioclipHit_Punch; 
		
		[SerializeField] private AudioClip audioClip_Fly; 
		[SerializeField] private AudioClip audioclipCash; 
		[SerializeField] private AudioClip audioclipBurger; 
		[SerializeField] private AudioClip[] audioclipFuel; 
		[SerializeField] private AudioClip audioclipMagnet;
		[SerializeField] private AudioClip[] audioclipCrash; 
		[SerializeField] private AudioClip audioclipParaschute; 
		[SerializeField] private AudioClip[] audioclip_voice_Trololo; 
		
		/// <summary>
		/// audioManager plays hits and pickups, audioManagerEngine the flying clip,
		/// audioManagerVoice the country voices, and audioManagerCrash the end-of-run and magnet
		/// clips.
		/// </summary>
		[SerializeField] private AudioSettingsView audioManager;
		[SerializeField] private AudioSettingsView audioManagerEngine;
		[SerializeField] private AudioSettingsView audioManagerVoice;
		[SerializeField] private AudioSettingsView audioManagerCrash;
		
		[SerializeField] private AudioClip audiocliphit_GreatBritain;
		[SerializeField] private AudioClip audiocliphit_Brazil;
		[SerializeField] private AudioClip audiocliphit_Germany;
		[SerializeField] private AudioClip audiocliphit_Belgium;
		[SerializeField] private AudioClip audiocliphit_Mexic;
		[SerializeField] private AudioClip audiocliphit_Russia;
		[SerializeField] private AudioClip audiocliphit_Jamaica;
		[SerializeField] private AudioClip audiocliphit_Canada;
		[SerializeField] private AudioClip audiocliphit_SouthAfrica;
		[SerializeField] private AudioClip audiocliphit_France;
		[SerializeField] private AudioClip audiocliphit_Spain;
		
		/// <summary>
		/// Minimum number of seconds between two voice clips. m_lastVoiceTime is a single field, so
		/// all actors and both PlayingVoice overloads share one cooldown.
		/// </summary>
		private const float VOICE_COOLDOWN = 12f;
		/// <summary>
		/// Written only by the two PlayingVoice overloads, right after they start a voice.
		/// </summary>
		private float m_lastVoiceTime;
		
		private void Start()
		{
			ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += PlayerAudioCollision_OnBeforeEndGameEvent;
		}
		
		private void PlayerAudioCollision_OnBeforeEndGameEvent (GameTaxonomy.BEFORE_END_TYPE t)
		{
			if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX)) 
			{
				// A terrain collision stops the current hit sound and plays a random crash clip.
				// Any other before-end type plays the parachute clip instead.
				if (t == GameTaxonomy.BEFORE_END_TYPE.COLLISION_TERRAIN)	
				{
					audioManager.Stop();
					// The int overload of Random.Range excludes its upper bound, so with 3 crash
					// clips rand is 0, 1 or 2.
					int rand = UnityEngine.Random.Range(0, audioclipCrash.Length);
					audioManagerCrash.PlaySound(audioclipCrash[rand]);
				}
				else
				{
					audioManagerCrash.PlaySound(audioclipParaschute);
				}
			}
		}
		
		public void PlaySoundCollision(GameTaxonomy.ACTOR_TYPE actorType) 
		{
			if (audioManager == null)
				return;
			
			if (!ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
				return;
			
			// NONE, BEER, POTATO, CLOUD and PLAYER play nothing, and any value without a case also
			// plays nothing.
			switch (actorType) 
			{
				case GameTaxonomy.ACTOR_TYPE.NONE:
					break;
				case GameTaxonomy.ACTOR_TYPE.BELGIUM:
					// Voice comes first. PlayingVoice returns true only when it started a voice,
					// so the hit sound plays only when the cooldown blocks the voice.
					if (!PlayingVoice(audiocliphit_Belgium))
					{
						audioManager.PlaySound(audioclipHit_Squeak[0]);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.BRAZIL:
					if (!PlayingVoice(audiocliphit_Brazil))
					{
						PlayRandomSqueak();
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.CANADA:
					if (!PlayingVoice(audiocliphit_Canada))
					{
						PlayRandomSqueak();
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.CANADA_2:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.CHINA:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.ESTONIA:
					audioManager.PlaySound(audioclipHit_Squeak[0]);
					break;
				case GameTaxonomy.ACTOR_TYPE.FINLAND:
					// Finland, Japan and Serbia share the Trololo voice array, which picks one of
					// its clips at random. Each country has its own fallback hit sound.
					if (!PlayingVoice(audioclip_voice_Trololo))
					{
						audioManager.PlaySound(audioclipHit_Squeak[0]);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.FRANCE:
					if (!PlayingVoice(audiocliphit_France))
					{
						audioManager.PlaySound(audioclipHit_Squeak[0]);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.GERMANY:
					if (!PlayingVoice(audiocliphit_Germany))
					{
						PlayPunchSounds();
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.GREAT_BRITAIN:
					if (!PlayingVoice(audiocliphit_GreatBritain))
					{
						PlayRandomSqueak();
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.GREECE:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.HOLLAND:
					audioManager.PlaySound(audioclipHit_SlingShot);
					break;
				case GameTaxonomy.ACTOR_TYPE.ITALY:
					audioManager.PlaySound(audioclipHit_SlingShot);
					break;
				case GameTaxonomy.ACTOR_TYPE.JAMAICA:
					if (!PlayingVoice(audiocliphit_Jamaica))
					{
						audioManager.PlaySound(audioclipHit_SlingShot);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.JAPAN:
					if (!PlayingVoice(audioclip_voice_Trololo))
					{
						audioManager.PlaySound(audioclipHit_Japan);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.LATVIA:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.MEXICO:
					if (!PlayingVoice(audiocliphit_Mexic))
					{
						audioManager.PlaySound(audioclipHit_Squeak[0]);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.NORTH_COREEA:
					audioManager.PlaySound(audioclipHit_Squeak[0]);
					break;
				case GameTaxonomy.ACTOR_TYPE.ROMANIA:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.RUSSIA:
					if (!PlayingVoice(audiocliphit_Russia))
					{
						audioManager.PlaySound(audioclipHit_Squeak[0]);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.RUSSIA_2:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.SERBIA:
					if (!PlayingVoice(audioclip_voice_Trololo))
					{
						audioManager.PlaySound(audioclipHit_Serbia);
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.SPAIN:
					if (!PlayingVoice(audiocliphit_Spain))
					{
						PlayRandomSqueak();
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.SOUTH_AFRICA:
					if (!PlayingVoice(audiocliphit_SouthAfrica))
					{
						PlayRandomSqueak();
					}
					break;
				case GameTaxonomy.ACTOR_TYPE.SWEDEN:
					audioManager.PlaySound(audioclipHit_Squeak[0]);
					break;
				case GameTaxonomy.ACTOR_TYPE.SWITZERLAND:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.USA:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.USA_2:
					PlayRandomSqueak();
					break;
				case GameTaxonomy.ACTOR_TYPE.BEER:
					break;
				case GameTaxonomy.ACTOR_TYPE.FUEL:
					PlayFuelSounds();
					break;
				case GameTaxonomy.ACTOR_TYPE.MONEY:
					audioManager.PlaySound(audioclipCash);
					break;
				case GameTaxonomy.ACTOR_TYPE.POTATO:
					break;
				case GameTaxonomy.ACTOR_TYPE.CLOUD:
					break;
				case GameTaxonomy.ACTOR_TYPE.PLAYER:
					break;
				case GameTaxonomy.ACTOR_TYPE.BURGER:
					audioManager.PlaySound(audioclipBurger);
					break;
				case GameTaxonomy.ACTOR_TYPE.MAGNET:
					// The magnet pickup plays on the crash player, not on audioManager.
					audioManagerCrash.PlaySound(audioclipMagnet);
					break;
			}
		}
		
		public void PlayRocketSound () 
		{ 
			if (audioManagerEngine == null)
				return;
			
			if (!ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
				return;
			
			// While the rocket controller reports a boosting sound, the normal engine clip is not
			// started.
			if ( ManagerController.Instance.GetRocketController().GetIsBoostingSound () )
				return;
			
			// The engine clip starts only in PLAYING mode and only when the engine player is idle,
			// so repeated calls do not restart a clip that is still playing.
			if ( ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING && !audioManagerEngine.IsPlaying() )
				audioManagerEngine.PlaySound(audioClip_Fly);
		}
		
		private void PlayFuelSounds()
		{
			audioManager.PlaySound(audioclipFuel[UnityEngine.Random.Range(0, audioclipFuel.Length)]);
		}
		
		private void PlayRandomSqueak()
		{
			audioManager.PlaySound(audioclipHit_Squeak[UnityEngine.Random.Range(0, audioclipHit_Squeak.Length)]);
		}
		
		private void PlayPunchSounds() 
		{
			audioManager.PlaySound(audioclipHit_Punch[UnityEngine.Random.Range(0, audioclipHit_Punch.Length)]);
		}
		
		/// <summary>
		/// Returns true only when a voice clip was actually started; callers then skip the hit
		/// sound. Example: a voice played at t=5; a hit at t=15 gives 10 &lt; 12, so the method
		/// returns false and the squeak plays. A hit at t=17.5 gives 12.5 &gt; 12, so the voice
		/// plays. m_lastVoiceTime starts at 0, so no voice plays until Time.time passes 12.
		/// </summary>
		public bool PlayingVoice (AudioClip[] voices)
		{
			// The test is strictly greater, so a hit exactly 12 seconds after the last voice still
			// gets the hit sound.
			if (Time.time - m_lastVoiceTime > VOICE_COOLDOWN)
			{
				audioManagerVoice.PlaySound(voices[UnityEngine.Random.Range(0, voices.Length)]);
				m_lastVoiceTime = Time.time;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Runs the same cooldown check as the array overload but plays the given clip. Both
		/// overloads write the shared m_lastVoiceTime.
		/// </summary>
		public bool PlayingVoice (AudioClip voice)
		{
			if (Time.time - m_lastVoiceTime > VOICE_COOLDOWN)
			{
				audioManagerVoice.PlaySound(voice);
				m_lastVoiceTime = Time.time;
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
