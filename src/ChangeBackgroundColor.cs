/*
 * Slowly blends the camera background and a background material between colors picked at random
 * from a serialized palette. Start seeds the current and target colors through the end-game
 * handler and then subscribes it, so each finished game picks fresh colors and moves this object
 * back to the origin. Outside the menu, Update blends the current color toward the target, and
 * every TimeToChange seconds the blend restarts from the color shown at that moment toward a new
 * random target.
 */
using UnityEngine;
using Assets.Code.Controller;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

public class ChangeBackgroundColor : MonoBehaviour {

	[SerializeField] private float TimeToChange = 10;
	[SerializeField] private Color BackgroundColor;
	[SerializeField] private Material BackgroundMaterial;
	[SerializeField] private Camera MainCamera;
	
	private float startTime;
	[SerializeField] private float Speed = 0.2f;
	[SerializeField] private Color[] predefinedColors;
	private Color nextColor;
	private Color currentColor;
	private float journeyLength = 1f;
	
	private Color black = Color.black;

	void Start () 
	{
		startTime = Time.time;
		ChangeBackgroundColor_EndGameEvent (GameTaxonomy.ENDGAME.DIE_NORMAL);


		ManagerController.Instance.GetSettingsController().OnChangeGraphicsDetails += ChangeBackgroundColor_OnChangeGraphicsDetails;
		ManagerController.Instance.GetRocketController ().EndGameEvent += ChangeBackgroundColor_EndGameEvent;
	}

	/// <summary>
	/// Needs at least one palette entry: on an empty array Random.Range(0, 0) returns 0 and the
	/// index throws. Only BackgroundColor is made opaque here, and later blends keep that alpha
	/// because they write just r, g and b.
	/// </summary>
	private void ChangeBackgroundColor_EndGameEvent (GameTaxonomy.ENDGAME type)
	{
		var index = Random.Range(0, predefinedColors.Length);
		currentColor = predefinedColors[index];
		BackgroundColor = currentColor;
		BackgroundColor.a = 1.0f;
		index = Random.Range(0, predefinedColors.Length);		//A new random color as a target.
		nextColor =  predefinedColors[index];
		transform.position = new Vector3(0,0,0);
	}
	
	void ChangeBackgroundColor_OnChangeGraphicsDetails (int type)
	{
		
		
	}
	
	void Update () 
	{
		UpdateTextures ();
	}
	
	void UpdateTextures()
	{
		if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU) 
		{
			// In the menu the timer start keeps moving to the current time, so the colors hold and
			// the blend begins from fraction 0 once play starts.
			startTime = Time.time;
		} 
		else 
		{
			var backgroundColor = BackgroundColor;
			
			if (Time.time - startTime > TimeToChange)
			{
				currentColor = BackgroundColor;
				
	
				var index = Random.Range(0, predefinedColors.Length);
				nextColor = predefinedColors[index];

				// The blend length is the RGB distance between the two colors: red (1,0,0) to blue
				// (0,0,1) gives about 1.414, so at Speed 0.2 the fraction reaches 1 after about
				// 7.07 s, and Vector3.Lerp clamps it there until the next switch.
				journeyLength = Vector3.Distance(new Vector3(nextColor.r,nextColor.g,nextColor.b),new Vector3(currentColor.r,currentColor.g,currentColor.b));

				// Identical colors give distance 0, which would divide by zero below.
				if(journeyLength == 0)
				{
					journeyLength = 1;
				}
				
				startTime = Time.time;	
			}
			var distCovered = ((Time.time - startTime) * Speed);
			var fracJourney = distCovered / journeyLength;
			
			var rgb = Vector3.Lerp(new Vector3(currentColor.r,currentColor.g,currentColor.b),new Vector3(nextColor.r,nextColor.g,nextColor.b),fracJourney);
			
			backgroundColor.r = rgb.x;
			backgroundColor.g = rgb.y;
			backgroundColor.b = rgb.z;

			BackgroundColor = backgroundColor;
			MainCamera.backgroundColor = BackgroundColor;
			BackgroundMaterial.SetColor ("_Color", BackgroundColor);
		}
	}

	/// <summary>
	/// Same blend as UpdateTextures without the material update, except that once the rocket's y
	/// position passes 1000 the target becomes black and Speed becomes 0.4.
	/// </summary>
	void UpdateSimple()
	{
		if (ManagerController.Instance.PlayerMode != GameTaxonomy.PLAYER_MODE.MENU) 
		{
			var backgroundColor = BackgroundColor;
			
			if (Time.time - startTime > TimeToChange)
			{
				currentColor = BackgroundColor;


				var index = Random.Range(0, predefinedColors.Length);
				nextColor = predefinedColors[index];
				
				if(ManagerController.Instance.GetRocketController().GetPositionY() > 1000)
				{
					nextColor = black;
					Speed = 0.4f;
				}
				
				journeyLength = Vector3.Distance(new Vector3(nextColor.r,nextColor.g,nextColor.b),new Vector3(currentColor.r,currentColor.g,currentColor.b));
				
				if(journeyLength == 0)
				{
					journeyLength = 1;
				}
				
				startTime = Time.time;	
			}
			var distCovered = ((Time.time - startTime) * Speed);
			var fracJourney = distCovered / journeyLength;
			
			var rgb = Vector3.Lerp(new Vector3(currentColor.r,currentColor.g,currentColor.b),new Vector3(nextColor.r,nextColor.g,nextColor.b),fracJourney);
			
			backgroundColor.r = rgb.x;
			backgroundColor.g = rgb.y;
			backgroundColor.b = rgb.z;
			
			BackgroundColor = backgroundColor;
			MainCamera.backgroundColor = BackgroundColor;
		}
	}
	
}
