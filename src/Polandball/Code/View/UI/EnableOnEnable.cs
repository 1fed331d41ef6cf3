/*
 * Mirrors this object's own enable and disable onto other objects: OnEnable applies the ON_ENABLE
 * lists and OnDisable applies the ON_DISABLE lists. In each handler activation runs before
 * deactivation, so an object in both lists of one pair ends inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.UI
{
    public class EnableOnEnable : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] ON_ENABLE_ObjectsToActivate;

        [SerializeField]
        private GameObject[] ON_ENABLE_ObjectsToDeactivate;

        [SerializeField]
        private GameObject[] ON_DISABLE_ObjectsToActivate;

        [SerializeField]
        private GameObject[] ON_DISABLE_ObjectsToDeactivate;

        private void OnEnable()
        {
            foreach (GameObject go in ON_ENABLE_ObjectsToActivate)
            {
                go.SetActive(true);
            }

            foreach (GameObject go in ON_ENABLE_ObjectsToDeactivate)
            {
                go.SetActive(false);
            }
        }

        /// <summary>
        /// Unity also calls OnDisable when the object is destroyed, including on scene unload, so
        /// these lists are applied then as well.
        /// </summary>
        private void OnDisable()
        {
            foreach (GameObject go in ON_DISABLE_ObjectsToActivate)
            {
                go.SetActive(true);
            }

            foreach (GameObject go in ON_DISABLE_ObjectsToDeactivate)
            {
                go.SetActive(false);
            }
        }
    }
}
