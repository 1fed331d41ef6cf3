/*
 * Keeps integer player settings in Unity PlayerPrefs, keyed by each setting enum's name, with an
 * in-memory dictionary mirroring what this instance has read or written. The constructor writes
 * defaults for any missing keys through MandatoryFileCheck. LoadAll reads every setting except
 * NONE into the dictionary, and Get turns the dictionary into name/value XMLPrimitive pairs. Save
 * writes to both PlayerPrefs and the dictionary, so Load sees the new value at once. Load reads
 * only the dictionary, so callers usually run LoadAll first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using Polandball.Model.XML;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.Interfaces;

namespace Assets.Code.Model.XML
{
    internal class XMLSettings : ISaveActions<GameTaxonomy.PLAYER_SETTINGS, XMLPrimitive[]>
    {
        /// <summary>
        /// Cache of setting values. After the constructor it holds only the defaults just written,
        /// and it holds every setting only once LoadAll has run.
        /// </summary>
        private Dictionary<GameTaxonomy.PLAYER_SETTINGS, int> m_settingsModel;
        private XMLPrimitive[] primitives;

        public XMLSettings()
        {
            m_settingsModel = new Dictionary<GameTaxonomy.PLAYER_SETTINGS, int>();

            MandatoryFileCheck();
        }

        /// <summary>
        /// Writes to PlayerPrefs, updates the cache, then flushes PlayerPrefs to disk; it always
        /// reports true.
        /// </summary>
        public bool Save(GameTaxonomy.PLAYER_SETTINGS settings, int value)
        {
            PlayerPrefs.SetInt(settings.ToString(), value);
            m_settingsModel[settings] = value;
            PlayerPrefs.Save();
            return true;
        }

        /// <summary>
        /// Reads the cache only. A setting this instance has not loaded, saved or defaulted is
        /// absent, and the dictionary indexer then throws KeyNotFoundException.
        /// </summary>
        public int Load(GameTaxonomy.PLAYER_SETTINGS node)
        {
            return m_settingsModel[node];
        }

        public XMLPrimitive[] LoadAll()
        {
            foreach (GameTaxonomy.PLAYER_SETTINGS setting in System.Enum.GetValues(typeof(GameTaxonomy.PLAYER_SETTINGS)))
            {
                if (setting == GameTaxonomy.PLAYER_SETTINGS.NONE)
                {
                    continue;
                }
				// A setting without a stored key is cached as 0 but not written back to
				// PlayerPrefs.
				if(PlayerPrefs.HasKey(setting.ToString()))
				{
                	m_settingsModel[setting] = PlayerPrefs.GetInt(setting.ToString());
				}
				else
				{
					m_settingsModel[setting] = 0;
				}
            }

            return Get();
        }

        /// <summary>
        /// Builds a new array on every call, one XMLPrimitive per cached key, and also keeps it in
        /// primitives. An empty cache gives null rather than an empty array.
        /// </summary>
        public XMLPrimitive[] Get()
        {
            if (m_settingsModel != null && m_settingsModel.Count > 0)
            {
                primitives = new XMLPrimitive[m_settingsModel.Count];
                int i = 0;
                foreach (var item in m_settingsModel)
                {
                    primitives[i] = new XMLPrimitive { Index = item.Value, Name = item.Key.ToString() };
                    i++;
                }

                return primitives;
            }

            return null;
        }
        public void DeleteAll()
        {

        }

        public void MandatoryFileCheck()
        {
            // Each missing key gets its default written and flushed on its own: MUSIC, SFX, RATE,
            // NEW_GAME and RADAR get 1, GRAPHICS_DETAILS gets 2 and INPUT gets 0. Keys that
            // already exist keep their stored values and are not copied into the cache here.
            if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.MUSIC.ToString()))
            {
                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.MUSIC.ToString(), 1);
                m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.MUSIC] = 1;
                PlayerPrefs.Save();
            }

			if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.SFX.ToString()))
			{
				PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.SFX.ToString(), 1);
				m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.SFX] = 1;
				PlayerPrefs.Save();
			}

            if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.RATE.ToString()))
            {
                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.RATE.ToString(), 1);
                m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.RATE] = 1;
                PlayerPrefs.Save();
            }

			if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME.ToString()))
			{
				PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME.ToString(), 1);
				m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.NEW_GAME] = 1;
				PlayerPrefs.Save();
			}

			if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS.ToString()))
			{
				PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS.ToString(), 2);
				m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS] = 2;
				PlayerPrefs.Save();
			}

			if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.RADAR.ToString()))
			{
				PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.RADAR.ToString(), 1);
				m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.RADAR] = 1;
				PlayerPrefs.Save();
			}
			if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_SETTINGS.INPUT.ToString()))
			{
				PlayerPrefs.SetInt(GameTaxonomy.PLAYER_SETTINGS.INPUT.ToString(), 0);
				m_settingsModel[GameTaxonomy.PLAYER_SETTINGS.INPUT] = 0;
				PlayerPrefs.Save();
			}
		}

			

    }

}
