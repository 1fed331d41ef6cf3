/*
 * Persists one integer per player item slot in PlayerPrefs, keyed by the slot's bare enum name,
 * keeps a dictionary cache, and reports the values as XMLPrimitive name/index pairs. Nothing is
 * read at construction, so Load throws KeyNotFoundException until LoadAll or MandatoryFileCheck
 * has filled the cache. MandatoryFileCheck writes 0 for all six slots and flushes, so DeleteAll
 * resets the stored slots, not only the cache.
 */
using System;
using System.Collections.Generic;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;
using UnityEngine;

namespace Polandball.Code.Model.XML {
    public class PlayerPrefsItems : ISaveActions<GameTaxonomy.PLAYER_ITEMS, XMLPrimitive[]> {

        private Dictionary<GameTaxonomy.PLAYER_ITEMS, int> m_itemModel;
        XMLPrimitive[] primitives;

        public PlayerPrefsItems() {
            m_itemModel = new Dictionary<GameTaxonomy.PLAYER_ITEMS, int>();
        }


        public bool Save(GameTaxonomy.PLAYER_ITEMS item, int value) {

            // Updates PlayerPrefs and the cache together and flushes at once; the result is always
            // true.
            PlayerPrefs.SetInt(item.ToString(), value);
            m_itemModel[item] = value;

            PlayerPrefs.Save();
            return true;
        }

        public int Load(GameTaxonomy.PLAYER_ITEMS node) {

            return m_itemModel[node];
        }

        public XMLPrimitive[] LoadAll() {

            foreach (GameTaxonomy.PLAYER_ITEMS item in Enum.GetValues(typeof(GameTaxonomy.PLAYER_ITEMS))) {

                if (item == GameTaxonomy.PLAYER_ITEMS.NONE) continue;

                if (PlayerPrefs.HasKey(item.ToString())) {
                    m_itemModel[item] = PlayerPrefs.GetInt(item.ToString());
                }
                else {
                    m_itemModel[item] = 0;
                }
            }


            return Get();
        }

        public XMLPrimitive[] Get() {

            if ((m_itemModel != null) && (m_itemModel.Count > 0)) {
                // One entry per cached slot, e.g. Name "WINGS" with Index holding that slot's
                // stored integer, in a new array on each call.
                primitives = new XMLPrimitive[m_itemModel.Count];

                int i = 0;
                foreach (KeyValuePair<GameTaxonomy.PLAYER_ITEMS, int> pair in m_itemModel) {
                    primitives[i] = new XMLPrimitive() { Index = pair.Value, Name = pair.Key.ToString() };
                    i++;
                }

                return primitives;
            }

            // Reached only while the cache is empty, that is, before any LoadAll, Save or
            // MandatoryFileCheck.
            return null;
        }

        public void DeleteAll() {

            // Delete all
            m_itemModel.Clear();
            m_itemModel = new Dictionary<GameTaxonomy.PLAYER_ITEMS, int>();

            // And recover the mandatory models
            MandatoryFileCheck();
        }

        public void MandatoryFileCheck() {

            foreach (GameTaxonomy.PLAYER_ITEMS item in Enum.GetValues(typeof(GameTaxonomy.PLAYER_ITEMS))) {

                if (item == GameTaxonomy.PLAYER_ITEMS.NONE) continue;

                PlayerPrefs.SetInt(item.ToString(), 0);
                m_itemModel[item] = 0;
            }

            PlayerPrefs.Save();
        }
	}
}
