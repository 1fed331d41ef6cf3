/*
 * OnClick asks Unity's Social API to authenticate the local user and logs whether it succeeded;
 * OnShowAchievments only checks that user's authenticated flag.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Login : MonoBehaviour {
	
	
	void Start () {
	
	}
	

	void Update () {
	
	}
	
	static System.Action<bool> ff;
	
	public void OnClick()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				Debug.Log("You've successfully logged in");
			}
			else 
			{
				Debug.Log("Login failed for some reason");
			}
		});
	}
	
	public void OnShowAchievments()
	{
		if(Social.localUser.authenticated)
		{
		}
	}
	
	
}
