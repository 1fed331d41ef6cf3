/*
 * Tracks one integer per upgrade model in PlayerPrefs, keyed by the model's bare name, with a
 * dictionary cache that Load and Get read from and Save writes through to. Construction seeds each
 * model in the initial map whose stored value is 0, then loads every model into the cache.
 * DeleteAll zeroes all models in both places, reseeds and reloads, so seeded models return to
 * their initial values.
 */
using System;
using System.Collections.Generic;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.Model.XML {
    class UpgradeModelAvailability : ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> {

        private Dictionary<GameTaxonomy.UPGRADE_MODELS, int> m_UpgradeModel;
        /// <summary>
        /// Seed value per model; when null, nothing is seeded and an error is logged.
        /// </summary>
        private Dictionary<GameTaxonomy.UPGRADE_MODELS, int> m_InitialModels;

        public UpgradeModelAvailability(Dictionary<GameTaxonomy.UPGRADE_MODELS, int> initialModels) {
            m_UpgradeModel = new Dictionary<GameTaxonomy.UPGRADE_MODELS, int>();
            m_InitialModels = initialModels;
            MandatoryFileCheck();
            LoadAll();
        }

        public bool Save(GameTaxonomy.UPGRADE_MODELS model, int value) {

            // The key is the plain name, e.g. "WING_W3"; ModelBought adds a "_bought" suffix to
            // the same names, so the two never share a key.
            PlayerPrefs.SetInt(model.ToString(), value);
            m_UpgradeModel[model] = value;

            PlayerPrefs.Save();

            return true;
        }
        public int Load(GameTaxonomy.UPGRADE_MODELS node) {
                     
            // Throws KeyNotFoundException if the model is not cached.
            return m_UpgradeModel[node];
        }

        public Dictionary<GameTaxonomy.UPGRADE_MODELS, int> LoadAll() {

            foreach (GameTaxonomy.UPGRADE_MODELS model in Enum.GetValues(typeof(GameTaxonomy.UPGRADE_MODELS))) {

                // NONE is read too, from a key named "NONE", so the cache ends with all 55 enum
                // values and Load(NONE) returns a value.
                if (PlayerPrefs.HasKey(model.ToString())) {
                    m_UpgradeModel[model] = PlayerPrefs.GetInt(model.ToString());
                }
                else {
                    m_UpgradeModel[model] = 0;
                }
            }


            return Get();
        }

        public Dictionary<GameTaxonomy.UPGRADE_MODELS, int> Get() {
            // Returns the cache itself, so changes made through the result bypass PlayerPrefs.
            if (( m_UpgradeModel != null) && ( m_UpgradeModel.Count > 0 ))   
               return m_UpgradeModel;

            return null;
        }

        public void DeleteAll() {

            // Delete all
            m_UpgradeModel.Clear();
            m_UpgradeModel = new Dictionary<GameTaxonomy.UPGRADE_MODELS, int>();
            foreach (GameTaxonomy.UPGRADE_MODELS model in Enum.GetValues(typeof(GameTaxonomy.UPGRADE_MODELS))) {

                if  ( model == GameTaxonomy.UPGRADE_MODELS.NONE )
                    continue;

                // Delete all playerprefs
                PlayerPrefs.SetInt(model.ToString(), 0);
                m_UpgradeModel[model] = 0;
            }

            PlayerPrefs.Save();

            // And recover the mandatory models, in the cache too
            MandatoryFileCheck();
            LoadAll();
        }

        public void MandatoryFileCheck() {

            // Si viene totalmente inicializada a null, en el return se establece un upgrade del modelo  no existente en player prefs
            if (m_InitialModels != null) {

                bool NeedSave = false;
                foreach (KeyValuePair<GameTaxonomy.UPGRADE_MODELS, int> pair in m_InitialModels) {
                    // A missing key and a stored 0 both read as 0 here, so either is replaced by
                    // the seed; a seeded model therefore never stays at 0 across a reseed.
                    int storedValue = PlayerPrefs.GetInt(pair.Key.ToString());

                    if (storedValue == 0 ) {
                        PlayerPrefs.SetInt(pair.Key.ToString(), pair.Value);     
                        NeedSave = true;
                    }
                }

                if (NeedSave)
                    PlayerPrefs.Save();
            }
            else {
                Debug.LogError("Null initial model in UpgradeModelAvailability");
            }
        }

	}
}
