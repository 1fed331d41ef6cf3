/*
 * Plays the movie named by MovieName full screen each time this object is enabled.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.UI.EndGame
{
    public class EndGameLogicView : MonoBehaviour
    {
        [SerializeField]
        private string MovieName;

        [SerializeField]
        private AudioClip audio;

        [SerializeField]
        private GameObject MoviePcPanel;

        [SerializeField]
        private AudioSource[] audioManagers;

        public void OnEnable()
        {
            // Hidden shows no playback controls and does not let input cancel the movie, which
            // plays over a black background.
            Handheld.PlayFullScreenMovie(MovieName, Color.black, FullScreenMovieControlMode.Hidden);
        }
    }
}
