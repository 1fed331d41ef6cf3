/*
 * Turns taps on player settings into stored values and display labels, reading and writing through
 * the model's SettingsComponent and telling listeners through three events. Boolean settings flip
 * between stored 0 and 1. Graphics detail and input cycle through numbered levels and keep a copy
 * in two cache fields. The label getters read those caches rather than storage, so
 * LoadGraphicsDetailsCache and LoadInputCached must run before the first label is drawn, or the
 * caches stay at their default 0.
 */
using UnityEngine;
using Polandball.Code.Model.Taxonomy;

namespace Assets.Code.Controller
{
	public class SettingsController
	{
		
		public delegate void ChangeAudioMusic(bool isOn);
		/// <summary>
		/// Raised only for the MUSIC setting, from ChangeSettings and LoadSettings, with the new
		/// on/off state.
		/// </summary>
		public event ChangeAudioMusic OnChangeAudioMusic;

		public delegate void ChangeGraphicsDetailDelegate(int level);
		public event ChangeGraphicsDetailDelegate OnChangeGraphicsDetails;

		public delegate void ChangeInputTypeDelegate(GameTaxonomy.INPUT_TYPE type);
		public event ChangeInputTypeDelegate OnChangeInputType;

		
		private Polandball.Code.Model.Interfaces.IModel m_Model;
		/// <summary>
		/// Graphics level last loaded or chosen, 0 to 2 after a change; GraphicsAdditionalText and
		/// GetSettings_String_Button read it.
		/// </summary>
		private int m_cache_gDetails;
		/// <summary>
		/// Input choice last loaded or chosen. ChangeInput stores 0 to 2 here, but LoadInputCached
		/// on desktop stores the INPUT_TYPE value for keyboard or keyboard-and-mouse, and the
		/// button label handles both forms.
		/// </summary>
		private int m_cache_Input;

		public SettingsController (Polandball.Code.Model.Interfaces.IModel model)
		{
			m_Model = model;
		}

		public string ChangeSettings(GameTaxonomy.PLAYER_SETTINGS settings)
		{
			if(settings == GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS)
			{
				return ChangeGraphicsDetail();
			}
			else if(settings == GameTaxonomy.PLAYER_SETTINGS.INPUT)
			{
				return ChangeInput();
			}
			else
			{
				// Any stored nonzero value reads as on, so a stored 0 for SFX gives newSetting
				// true, stores 1 and returns "SFX: On".
				bool newSetting = !GetSettings(settings);
				int update = System.Convert.ToInt32(newSetting);
				UpdateSettings(settings,update);
				
				TriggerEvent(settings , newSetting);
				return GetSettingsString(settings , newSetting);
			}
		}

		public void LoadGraphicsDetailsCache()
		{
			m_cache_gDetails = m_Model.SettingsComponent.LoadNodeXML(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS);
		}

		public string GraphicsAdditionalText()
		{
			// Descriptions are given only on Android and iOS; every other platform gets an empty
			// string.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				switch (m_cache_gDetails) {
				case 0:
					return "No effects, no props. Consumes little battery";
				case 1:
					return "Some effects, some props. Consumes some battery";
				case 2:
					return "All effects, all props. Consumes more battery";
				case 3:
					return string.Empty;
				}
			}
			return string.Empty;
		}

		public string ChangeGraphicsDetail()
		{

			int load = m_Model.SettingsComponent.LoadNodeXML(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS);

			// Steps one level up and wraps: a stored 2 gives (2 + 1) % 3 = 0, which is Low. Each
			// case writes storage, updates the cache and raises the event before returning the
			// label.
			switch ((load + 1) % 3)
			{
			case 0:
				m_Model.SettingsComponent.Update(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS , 0);
				m_cache_gDetails = 0;
				if(OnChangeGraphicsDetails != null)
				{
					OnChangeGraphicsDetails(m_cache_gDetails);
				}

				return "Graphics Details: Low";
			case 1:
				m_Model.SettingsComponent.Update(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS , 1);
				m_cache_gDetails = 1;
				if(OnChangeGraphicsDetails != null)
				{
					OnChangeGraphicsDetails(m_cache_gDetails);
				}

				return "Graphics Details: Medium";
			case 2:
				m_Model.SettingsComponent.Update(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS , 2);
				m_cache_gDetails = 2;
				if(OnChangeGraphicsDetails != null)
				{
					OnChangeGraphicsDetails(m_cache_gDetails);
				}
				return "Graphics Details: High";
			default:
				// Reached only when the remainder is negative; the cache drops to 0 but storage
				// and listeners are left as they were.
				m_cache_gDetails = 0;
				return string.Empty;
			}
		}

		private const string PC_KEYBOARD_ONLY_DESCRIPTION = "Input: Keyboard Only";
		private const string PC_MOUSE_AND_KEYBOARD_DESCRIPTION = "Input: Mouse and Keyboard";

		public string ChangeInput()
		{
			bool mobilePlatform = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			int load = m_Model.SettingsComponent.LoadNodeXML(GameTaxonomy.PLAYER_SETTINGS.INPUT);
			// Mobile cycles through three states (arrows, touchscreen, accelerometer) and desktop
			// through two. A stored 1 on desktop gives (1 + 1) % 2 = 0, keyboard only, so state 2
			// can only come up on mobile.
			int state = (load + 1) % (mobilePlatform ? 3 : 2);

			switch (state)
			{
			case 0:
				m_Model.SettingsComponent.Update(GameTaxonomy.PLAYER_SETTINGS.INPUT , 0);
				m_cache_Input = 0;
				if(OnChangeInputType != null)
				{
					OnChangeInputType(mobilePlatform ? GameTaxonomy.INPUT_TYPE.ARROWS_PHONE : GameTaxonomy.INPUT_TYPE.KEYBOARD);
				}
				
				return mobilePlatform ? "Input: Arrows" : PC_KEYBOARD_ONLY_DESCRIPTION;
			case 1:
				m_Model.SettingsComponent.Update(GameTaxonomy.PLAYER_SETTINGS.INPUT , 1);
				m_cache_Input = 1;
				if(OnChangeInputType != null)
				{
					OnChangeInputType(mobilePlatform ? GameTaxonomy.INPUT_TYPE.TOUCHSCREEN : GameTaxonomy.INPUT_TYPE.KEYBOARD_MOUSE);
				}
				return mobilePlatform ? "Input: Touchscreen" : PC_MOUSE_AND_KEYBOARD_DESCRIPTION;
			case 2:
				m_Model.SettingsComponent.Update(GameTaxonomy.PLAYER_SETTINGS.INPUT , 2);
				m_cache_Input = 2;
				if(OnChangeInputType != null)
				{
					OnChangeInputType(GameTaxonomy.INPUT_TYPE.ACCELEROMETER);
				}
				return "Input: Accelerometer";
			default:
				m_cache_Input = 0;
				return string.Empty;
			}
		}

		public int GetGraphicsDetails()
		{
			return m_cache_gDetails;
		}

		public int GetInputDetails()
		{
			return m_cache_Input;
		}

		public bool GetSettings(GameTaxonomy.PLAYER_SETTINGS node)
		{
			int currentVal = m_Model.SettingsComponent.LoadNodeXML(node);
			// Convert.ToBoolean maps 0 to false and any other value to true.
			return System.Convert.ToBoolean(currentVal);
		}
		public string GetSettings_String_Button(GameTaxonomy.PLAYER_SETTINGS settings)
		{
			if(settings == GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS)
			{
				// Reads the cache, not storage, so the label shows whatever was last loaded or
				// chosen.
				switch (m_cache_gDetails)
				{
				case 0:
					return "Graphics Details: Low";
				case 1:
					return "Graphics Details: Medium";
				case 2:
					return "Graphics Details: High";
				case 3:
					return string.Empty;
				default:
					return string.Empty;
				}
			}
			else if(settings == GameTaxonomy.PLAYER_SETTINGS.INPUT)
			{
				bool mobilePlatform = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
				switch (m_cache_Input)
				{
				case 0:
					return mobilePlatform ? "Input: Arrows" : PC_KEYBOARD_ONLY_DESCRIPTION;
				case 1:
					return mobilePlatform ? "Input: Touchscreen" : PC_MOUSE_AND_KEYBOARD_DESCRIPTION;
				case 2:
					// Cases 0 to 2 cover values cached by ChangeInput, and the INPUT_TYPE cases
					// cover values cached by LoadInputCached on desktop. Because case labels must
					// differ, those two enum values lie outside 0 to 2.
					return mobilePlatform ? "Input: Accelerometer" : PC_MOUSE_AND_KEYBOARD_DESCRIPTION;
				case (int)GameTaxonomy.INPUT_TYPE.KEYBOARD:
					return PC_KEYBOARD_ONLY_DESCRIPTION;
				case (int)GameTaxonomy.INPUT_TYPE.KEYBOARD_MOUSE:
					return PC_MOUSE_AND_KEYBOARD_DESCRIPTION;
				default:
					return string.Empty;
				}
			}
			else
			{
				bool isOn = GetSettings(settings);
				return GetSettingsString(settings , isOn);
			}
		}

		public void LoadSettings()
		{

			GameTaxonomy.PLAYER_SETTINGS settings = GameTaxonomy.PLAYER_SETTINGS.MUSIC;
			bool isMusicOn = GetSettings(settings);
			
			// Fires the music event with the stored state so listeners match storage at start,
			// without changing it.
			TriggerEvent(settings , isMusicOn);
		}
		
		/// <summary>
		/// Writes only when a model is present; otherwise it logs an error and reports false.
		/// </summary>
		private bool UpdateSettings(GameTaxonomy.PLAYER_SETTINGS settings , int value)
		{
			if(m_Model != null)
			{
				m_Model.SettingsComponent.Update(settings , value);
				return true;
			}else{
				Debug.LogError("Model is null");
				return false;
			}
		}

		public void LoadInputCached()
		{

			bool mobilePlatform = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			int load = m_Model.SettingsComponent.LoadNodeXML(GameTaxonomy.PLAYER_SETTINGS.INPUT);
			// Desktop storage holds 0 or 1, which is turned into the matching INPUT_TYPE value
			// before caching so listeners receive a real input type. On mobile the stored number
			// is cast to INPUT_TYPE unchanged.
			if(!mobilePlatform)
			{
				if(load == 0)
				{
					load = (int)GameTaxonomy.INPUT_TYPE.KEYBOARD;
				}else{
					load = (int)GameTaxonomy.INPUT_TYPE.KEYBOARD_MOUSE;
				}
			}


			m_cache_Input = load;
			if(OnChangeInputType != null)
			{
				OnChangeInputType((GameTaxonomy.INPUT_TYPE)load);
			}
		}


		/// <summary>
		/// Gives labels only for SFX, MUSIC and RADAR; any other setting yields an empty string.
		/// </summary>
		private string GetSettingsString(GameTaxonomy.PLAYER_SETTINGS settings , bool isOn)
		{
			switch (settings)
			{
			case GameTaxonomy.PLAYER_SETTINGS.SFX:
				return isOn ? "SFX: On" : "SFX: Off";
			case GameTaxonomy.PLAYER_SETTINGS.MUSIC:
				return isOn ? "Music: On" : "Music: Off";
			case GameTaxonomy.PLAYER_SETTINGS.RADAR:
				return isOn ? "RADAR: On" : "RADAR: Off";
			default:
				return string.Empty;
			}
		}

		private void TriggerEvent(GameTaxonomy.PLAYER_SETTINGS settings , bool isOn)
		{

			if(settings == GameTaxonomy.PLAYER_SETTINGS.MUSIC)
			{
				if(OnChangeAudioMusic != null)
					OnChangeAudioMusic(isOn);
			}
		}
	}
}
