/*
 * Clears every key and value saved in PlayerPrefs when its button is clicked; Start and Update are
 * empty.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View
{
    public class ResetPlayerPrefs_DevPanel : MonoBehaviour
    {
        void Start()
        {

        }

        void Update()
        {

        }

        public void OnClick()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
