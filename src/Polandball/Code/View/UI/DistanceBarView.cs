/*
 * On its first Update, places one marker per rocket checkpoint along a vertical bar. Each marker's
 * height is the checkpoint value read as a percentage of the bar's height. This happens once, so
 * later checkpoint changes are not shown.
 */
using UnityEngine;
using Polandball.Code.Controller;

namespace Polandball.Code.View.UI
{
    public class DistanceBarView : MonoBehaviour
    {

        [SerializeField]
        private GameObject DistancePrefab;

        [SerializeField]
        private GameObject HeightObject;

        [SerializeField]
        private Transform Parent;

        bool m_firstFrame = true;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (m_firstFrame)
            {
                // The bar height comes from HeightObject's RectTransform, whose rect is measured
                // from its centre.
                float parentHight = HeightObject.GetComponent<RectTransform>().rect.height;
                int[] checkpoints = ManagerController.Instance.GetRocketController().GetAllCheckPoints();

                for (int i = 0; i < checkpoints.Length; i++)
                {
                    GameObject marker = (GameObject)Instantiate(DistancePrefab, new Vector3(0, 0, 0), Quaternion.identity);
                    // The bar bottom is -h/2, and the checkpoint is read as 0 to 100 percent of h,
                    // plus 16. For h = 400 and checkpoint 25: -200 + 100 + 16 = -84.
                    float pos_y = ((-parentHight / 2) + (checkpoints[i] * parentHight / 100)) + 16f;
                    marker.transform.position = new Vector3(1.7f, pos_y, 0);
                    marker.SetActive(true);
                    // With worldPositionStays false, the coordinates set above become the marker's
                    // local position under Parent.
                    marker.transform.SetParent(Parent, false);
                }

                m_firstFrame = false;
            }

        }
    }
}
