/*
 * Moves the menu's jelly-sprite ball back to this object's position each time the component is
 * enabled and each time the rocket controller raises its end-game event.
 */
using Polandball.Code.Controller;
using UnityEngine;

namespace Polandball.Code.View.UI
{
    public class ResetPolandballMenuPosition : MonoBehaviour
    {
        [SerializeField] private Transform PolandballMenu;

        // Use this for initialization
        void Start()
        {
            ManagerController.Instance.GetRocketController().EndGameEvent += ResetPolandball;
        }

        private void OnEnable()
        {
            ResetPolandball(Code.Model.Taxonomy.GameTaxonomy.ENDGAME.NONE);
        }

        private void ResetPolandball(Code.Model.Taxonomy.GameTaxonomy.ENDGAME type)
        {
            // The end-game type is ignored. The PolandballMenu object must carry a
            // UnityJellySprite, because SetPosition is called on it.
            PolandballMenu.GetComponent<UnityJellySprite>().SetPosition(this.transform.position, true);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
