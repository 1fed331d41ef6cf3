/*
 * Stores one integer per player attribute in PlayerPrefs under the attribute's bare name, mirrors
 * it in a dictionary, and reports the values as XMLPrimitive name/index pairs. The constructor
 * reads nothing, so Load throws KeyNotFoundException until LoadAll or MandatoryFileCheck has
 * filled the cache. Unlike the upgrade-model stores, MandatoryFileCheck here overwrites every
 * attribute with 0 rather than filling gaps, which makes DeleteAll a full reset.
 */
using System;
using System.Collections.Generic;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;
using UnityEngine;

namespace Polandball.Code.Model.XML {
    public class PlayerPrefsAttributes : ISaveActions<GameTaxonomy.PLAYER_ATTRIBUTES, XMLPrimitive[]> {

        private Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, int> m_attribModel;
        /// <summary>
        /// Replaced by each call to Get; the array Get returns is the one this field holds.
        /// </summary>
        XMLPrimitive[] primitives;

        public PlayerPrefsAttributes() {
            m_attribModel = new Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, int>();
        }



        public bool Save(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int value) {

            PlayerPrefs.SetInt(attribute.ToString(), value);
            m_attribModel[attribute] = value;

            PlayerPrefs.Save();
            return true;
        }

        public int Load(GameTaxonomy.PLAYER_ATTRIBUTES node) {

            return m_attribModel[node];
        }

        public XMLPrimitive[] LoadAll() {

            foreach (GameTaxonomy.PLAYER_ATTRIBUTES attributes in Enum.GetValues(typeof(GameTaxonomy.PLAYER_ATTRIBUTES))) {

                // NONE is skipped, so it never gets a key or a cache entry.
                if (attributes == GameTaxonomy.PLAYER_ATTRIBUTES.NONE) continue;

                if (PlayerPrefs.HasKey(attributes.ToString())) {
                    m_attribModel[attributes] = PlayerPrefs.GetInt(attributes.ToString());
                }
                else {
                    m_attribModel[attributes] = 0;
                }
            }

          
            return Get();
        }

        public XMLPrimitive[] Get() {

            if ((m_attribModel != null) && (m_attribModel.Count > 0)) {
                // Builds a fresh array with one entry per cached attribute, seven once LoadAll has
                // run. Index carries the stored integer and Name the enum name, e.g. Name
                // "ARMOR_ATTRIBUTE", Index 2.
                primitives = new XMLPrimitive[m_attribModel.Count];

                int i = 0;
                foreach (KeyValuePair<GameTaxonomy.PLAYER_ATTRIBUTES, int> pair in m_attribModel) {
                    primitives[i] = new XMLPrimitive() {Index = pair.Value, Name = pair.Key.ToString() };
                    i++;
                }

                return primitives;
            }

            return null;
        }

        public void DeleteAll() {

            // Delete all
            m_attribModel.Clear();
            m_attribModel = new Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, int>();

            // And recover the mandatory models
            MandatoryFileCheck();
        }

        public void MandatoryFileCheck() {

            foreach (GameTaxonomy.PLAYER_ATTRIBUTES attribs in Enum.GetValues(typeof(GameTaxonomy.PLAYER_ATTRIBUTES))) {

                if (attribs == GameTaxonomy.PLAYER_ATTRIBUTES.NONE) continue;

                PlayerPrefs.SetInt(attribs.ToString(), 0);
                m_attribModel[attribs] = 0;
            }

            PlayerPrefs.Save();
        }
	}
}
