/*
 * Shows Unity Ads videos and rewards the player when a video is watched to the end. When mobile
 * ads are enabled, Start initializes the Advertisement service, sets show options that call
 * UnityAdHandler, and subscribes to the rocket controller's end-game event. The end-game handler
 * counts rounds and swaps the configured objects on every third end that is not COMPLETED. ShowAd
 * starts a coroutine that waits until an ad is ready and then shows it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace Polandball.Code.View.UnityAds  {
    public class UnityAdManager : MonoBehaviour {
        [SerializeField]
        private GameObject[] ObjectsToActivate;

        [SerializeField]
        private GameObject[] ObjectsToDeactivate;

        [SerializeField]
        private Text DebugText;

        private int count;
        private ShowOptions options;
        private string gameID = "YOUR_UNITY_ADS_GAME_ID";

        public int GetCount()
        {
            return count;
        }

        void Start()
        {
            if (Code.Controller.ManagerController.Instance.MobileAdsActivated)
            {
                Advertisement.Initialize(gameID, false);

                options = new ShowOptions();
                options.resultCallback = UnityAdHandler;

                Code.Controller.ManagerController.Instance.GetRocketController().EndGameEvent += UnityAdManager_EndGameEvent;
            }
        }

        void UnityAdManager_EndGameEvent(Polandball.Code.Model.Taxonomy.GameTaxonomy.ENDGAME endGameType)
        {
            if (endGameType == Polandball.Code.Model.Taxonomy.GameTaxonomy.ENDGAME.COMPLETED)
            {
                return;
            }

            // count runs 0, 1, 2 across ends that are not COMPLETED. The third such end sees 2,
            // resets count to 0 and activates and deactivates the configured objects, so the cycle
            // repeats every three ends.
            if (count == 2)
            {
                count = 0;
                foreach (GameObject go in ObjectsToActivate)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in ObjectsToDeactivate)
                {
                    go.SetActive(false);
                }

            }
            else
            {
                count++;
            }
        }

        IEnumerator ShowAdWhenReady()
        {
            Debug.LogError("Show Unity Video");
            // Polls once per frame until the service reports an ad ready.
            while (!Advertisement.IsReady())
            {
                yield return null;
            }

            Advertisement.Show(null, options);
        }

        private void UnityAdHandler(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Failed:
                    break;
                case ShowResult.Skipped:
                    break;
                case ShowResult.Finished:
                    // Only a fully watched ad grants the reward; failed or skipped views do
                    // nothing.
                    Code.Controller.ManagerController.Instance.GetRocketController().WinMoneyFromAds();
                    break;
                default:
                    break;
            }
        }

        public void ShowAd()
        {
            StartCoroutine(ShowAdWhenReady());
        }
    }
}
