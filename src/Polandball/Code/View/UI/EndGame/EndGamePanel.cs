/*
 * Each time this panel is enabled, reports a normal death to the rocket controller through
 * EndGame(true, DIE_NORMAL) and hides the in-game canvas.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.UI.EndGame
{
    public class EndGamePanel : MonoBehaviour
    {
        [SerializeField] private GameObject CanvasPlaying;

        void OnEnable()
        {
            ManagerController.Instance.GetRocketController().EndGame(true, GameTaxonomy.ENDGAME.DIE_NORMAL);
            CanvasPlaying.SetActive(false);
        }

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
