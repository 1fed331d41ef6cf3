/*
 * Stores integer player status values such as money and turns in Unity PlayerPrefs under each
 * status enum name, mirrored by an in-memory dictionary. The constructor writes first-run
 * defaults. LoadAll fills the dictionary for every status except NONE, and Get exposes it as
 * name/value XMLPrimitive pairs. Save and DeleteAll write to PlayerPrefs and flush, so the cache
 * and storage stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using Polandball.Model.XML;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.Interfaces;

namespace Polandball.Code.Model.XML
{
    public class PlayerPrefsStatus : ISaveActions<GameTaxonomy.PLAYER_STATUS, XMLPrimitive[]>
    {
        /// <summary>
        /// Holds only the values this instance has read, saved or defaulted. Load depends on this
        /// cache, not on PlayerPrefs.
        /// </summary>
        private Dictionary<GameTaxonomy.PLAYER_STATUS, int> m_statusModel;

        private XMLPrimitive[] primitives;

        public PlayerPrefsStatus()
        {
            m_statusModel = new Dictionary<GameTaxonomy.PLAYER_STATUS, int>();
            MandatoryFileCheck();
        }

        public bool Save(GameTaxonomy.PLAYER_STATUS status, int value)
        {
            PlayerPrefs.SetInt(status.ToString(), value);
            m_statusModel[status] = value;
            PlayerPrefs.Save();
            return true;
        }

        /// <summary>
        /// A status that is not yet cached logs an error and returns -1. This happens, for example,
        /// before LoadAll when the defaults already existed.
        /// </summary>
        public int Load(GameTaxonomy.PLAYER_STATUS node)
        {
            if (m_statusModel.ContainsKey(node))
            {
                return m_statusModel[node];
            }
            Debug.LogError("Node does not exist for thist PLAYER_STATUS");
            return -1;
        }

        public XMLPrimitive[] LoadAll()
        {
            foreach (GameTaxonomy.PLAYER_STATUS status in System.Enum.GetValues(typeof(GameTaxonomy.PLAYER_STATUS)))
            {
                if (status == GameTaxonomy.PLAYER_STATUS.NONE)
                {
                    continue;
                }
				// Missing keys are cached as 0 but not written to PlayerPrefs.
				if(PlayerPrefs.HasKey(status.ToString()))
				{
                	m_statusModel[status] = PlayerPrefs.GetInt(status.ToString());
				}
				else
				{
					m_statusModel[status] = 0;
				}
            }

            return Get();
        }

        /// <summary>
        /// Allocates a new array on each call and returns null when the cache is empty.
        /// </summary>
        public XMLPrimitive[] Get()
        {
            if (m_statusModel != null && m_statusModel.Count > 0)
            {
                primitives = new XMLPrimitive[m_statusModel.Count];
                int i = 0;
                foreach (var item in m_statusModel)
                {
                    primitives[i] = new XMLPrimitive { Index = item.Value, Name = item.Key.ToString() };
                    i++;
                }

                return primitives;
            }

            return null;
        }

		/// <summary>
		/// Sets every status except NONE to 0 in both PlayerPrefs and the cache. It then sets MONEY
		/// to 1000, the same value a first run gets, and flushes once at the end.
		/// </summary>
		public void DeleteAll()
		{
			m_statusModel.Clear ();
			m_statusModel = new Dictionary<GameTaxonomy.PLAYER_STATUS, int> ();

			foreach (GameTaxonomy.PLAYER_STATUS status in System.Enum.GetValues(typeof(GameTaxonomy.PLAYER_STATUS)))
			{
				if (status == GameTaxonomy.PLAYER_STATUS.NONE)
				{
					continue;
				}

				PlayerPrefs.SetInt(status.ToString(), 0);
				m_statusModel[status] = 0;
			}
            PlayerPrefs.SetInt(GameTaxonomy.PLAYER_STATUS.MONEY.ToString(), 1000);
            m_statusModel[GameTaxonomy.PLAYER_STATUS.MONEY] = 1000;

			PlayerPrefs.Save();
		}

        public void MandatoryFileCheck()
        {
            // Only the MONEY key is checked. If it is absent, all five defaults are written
            // together: MONEY 1000, TURN 0, BESTDISTANCE 0, KM 0 and TURN_RATE 3. If it exists,
            // none are touched, even when the others are missing.
            if (!PlayerPrefs.HasKey(GameTaxonomy.PLAYER_STATUS.MONEY.ToString()))
            {
                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_STATUS.MONEY.ToString(), 1000);
                m_statusModel[GameTaxonomy.PLAYER_STATUS.MONEY] = 1000;

                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_STATUS.TURN.ToString(), 0);
                m_statusModel[GameTaxonomy.PLAYER_STATUS.TURN] = 0;

                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_STATUS.BESTDISTANCE.ToString(), 0);
                m_statusModel[GameTaxonomy.PLAYER_STATUS.BESTDISTANCE] = 0;

                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_STATUS.KM.ToString(), 0);
                m_statusModel[GameTaxonomy.PLAYER_STATUS.KM] = 0;

                PlayerPrefs.SetInt(GameTaxonomy.PLAYER_STATUS.TURN_RATE.ToString(), 3);
                m_statusModel[GameTaxonomy.PLAYER_STATUS.TURN_RATE] = 3;

                PlayerPrefs.Save();
            }
        }

    }

}
