/*
 * Plays intro.mp4 full screen over black when clicked; any input cancels playback.
 */
using UnityEngine;

namespace Polandball.Code.View.UI
{
    public class ShowIntroYoutube : MonoBehaviour
    {
        public void OnClickShowVideo()
        {
            Handheld.PlayFullScreenMovie("intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
    }
}
