/*
 * Empty MonoBehaviour with no fields or behaviour beyond an empty constructor.
 */
using UnityEngine;

public class GoogleAnalyticsView : MonoBehaviour {



    public GoogleAnalyticsView()
    {
        
    }
}
