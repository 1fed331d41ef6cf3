/*
 * Button handler for showing an ad. With network access, it activates and deactivates the
 * configured objects, hides its own GameObject and asks the UnityAdManager to show an ad. Offline,
 * it only opens the no-connection panel.
 */
using UnityEngine;

namespace Polandball.Code.View.UnityAds {
    public class UnityAdButton : MonoBehaviour {
        [SerializeField]
        private UnityAdManager UnityAdManager;

        [SerializeField]
        private GameObject[] ObjectsToActivate;

        [SerializeField]
        private GameObject[] ObjectsToDeactivate;

        [SerializeField]
        private GameObject NoInternetConnPanel;

        void Start()
        {
        }

        void Update()
        {

        }

        public void OnClickShowAd()
        {
			// Reachability only reports whether a network route exists, not whether the ad service
			// responds.
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				foreach (GameObject go in ObjectsToActivate)
				{
					go.SetActive(true);
				}
				foreach (GameObject go in ObjectsToDeactivate)
				{
					go.SetActive(false);
				}
	            gameObject.SetActive(false);
	            UnityAdManager.ShowAd();
			}
			else
			{
				NoInternetConnPanel.SetActive(true);
			}
        }
    }

}
