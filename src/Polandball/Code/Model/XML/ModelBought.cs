/*
 * Keeps one integer per upgrade model in PlayerPrefs, under the model name plus "_bought", and
 * mirrors the values in a dictionary. Construction first seeds the models given as initial values,
 * then reads every key into the cache. Load and Get answer from the cache only, while Save writes
 * through to both and flushes. DeleteAll zeroes everything, then repeats the seeding and the
 * reload.
 */
using System;
using System.Collections.Generic;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.Model.XML {
    class ModelBought : ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> {

        /// <summary>
        /// Keeps these keys apart from the bare-name keys UpgradeModelAvailability writes for the
        /// same enum: ENGINE_V8 is stored as "ENGINE_V8_bought".
        /// </summary>
        private const string BOUGHT_SUFFIX = "_bought";
        private Dictionary<GameTaxonomy.UPGRADE_MODELS, int> m_UpgradeModel;
        private Dictionary<GameTaxonomy.UPGRADE_MODELS, int> m_InitialModels;

        public ModelBought(Dictionary<GameTaxonomy.UPGRADE_MODELS, int> initialModels) {
            m_UpgradeModel = new Dictionary<GameTaxonomy.UPGRADE_MODELS, int>();
            m_InitialModels = initialModels;
            // Seeding must come before LoadAll, or the cache would miss the seeded values until
            // the next reload.
            MandatoryFileCheck();
            LoadAll();
        }

        public bool Save(GameTaxonomy.UPGRADE_MODELS model, int value) {

            PlayerPrefs.SetInt(model.ToString() + BOUGHT_SUFFIX, value);
            m_UpgradeModel[model] = value;

            PlayerPrefs.Save();

            return true;
        }
        public int Load(GameTaxonomy.UPGRADE_MODELS model) {

            // Throws KeyNotFoundException for a model missing from the cache. LoadAll, and so
            // DeleteAll, fills every entry including NONE.
            return m_UpgradeModel[model];
        }

        public Dictionary<GameTaxonomy.UPGRADE_MODELS, int> LoadAll() {

            // The cache ends with 55 entries, and a missing key reads as 0. Get then hands back
            // the live dictionary, not a copy, so changes made by callers alter the cache without
            // touching PlayerPrefs.
            foreach (GameTaxonomy.UPGRADE_MODELS model in Enum.GetValues(typeof(GameTaxonomy.UPGRADE_MODELS))) {

                if (PlayerPrefs.HasKey(model.ToString() + BOUGHT_SUFFIX)) {
                    m_UpgradeModel[model] = PlayerPrefs.GetInt(model.ToString() + BOUGHT_SUFFIX);
                }
                else {
                    m_UpgradeModel[model] = 0;
                }
            }


            return Get();
        }

        public Dictionary<GameTaxonomy.UPGRADE_MODELS, int> Get() {
            if (( m_UpgradeModel != null ) && ( m_UpgradeModel.Count > 0 ))   
               return m_UpgradeModel;

            return null;
        }

        public void DeleteAll() {

            // Delete all
            m_UpgradeModel.Clear();
            m_UpgradeModel = new Dictionary<GameTaxonomy.UPGRADE_MODELS, int>();
            foreach (GameTaxonomy.UPGRADE_MODELS model in Enum.GetValues(typeof(GameTaxonomy.UPGRADE_MODELS))) {

                // NONE_bought is left untouched here, so the LoadAll below rereads whatever value
                // it had.
                if  ( model == GameTaxonomy.UPGRADE_MODELS.NONE ) continue;

                // Delete all playerprefs
                PlayerPrefs.SetInt(model.ToString() + BOUGHT_SUFFIX, 0);
                m_UpgradeModel[model] =0;
            }

            PlayerPrefs.Save();

            // And recover the mandatory models, in the cache too
            MandatoryFileCheck();
            LoadAll();
        }

        public void MandatoryFileCheck() {

            // Si viene totalmente inicializada a null, en el return se establece un upgrade del modelo  no existente en player prefs
            if (m_InitialModels!=null) {

                bool NeedSave = false;
                foreach (KeyValuePair<GameTaxonomy.UPGRADE_MODELS, int> pair in m_InitialModels) {
                    // GetInt yields 0 for a missing key, so an absent value and a stored 0 are
                    // both replaced by the seed. With seed FUSELAGE_NAKED 1 and nothing stored, it
                    // becomes 1; a stored 3 is kept. Only an actual change triggers a flush.
                    int storedValue = PlayerPrefs.GetInt(pair.Key.ToString()+ BOUGHT_SUFFIX);

                    if ( storedValue == 0 ) {
                        PlayerPrefs.SetInt(pair.Key.ToString() + BOUGHT_SUFFIX, pair.Value);     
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
