/*
 * Button handlers that open fixed external web pages through the platform's default URL handler.
 */
using UnityEngine;

public class Merch : MonoBehaviour {

    public Merch()
    {

    }

    public void OnClick()
    {
        Application.OpenURL("http://merch-shop.example/merch/");
    }
    public void OnClickNoAds()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

}
