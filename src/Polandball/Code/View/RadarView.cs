/*
 * Draws a radar overlay with IMGUI while the game is PLAYING and the radar setting is on: a square
 * background, then one blip for each active spawned actor within 25 units of the rocket. Sizes
 * come from the screen width in Start and are recomputed in Update whenever the width changes.
 * Each blip's texture comes from its actor type. Its position is the actor's offset from the
 * rocket, rotated by the rocket's Y angle and scaled to pixels.
 */
using UnityEngine;
using System.Collections.Generic;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Controller;

namespace Polandball.Code.View
{
	public class RadarView : MonoBehaviour 
	{
		[SerializeField] private Texture MoneyBlip;//money
		[SerializeField] private Texture BurgerBlip;
	    [SerializeField] private Texture FuelBlip;
	    [SerializeField] private Texture EnemyBlip;
	    [SerializeField] private Texture RadarBackground;
		[SerializeField] private Texture MagnetBlip;
		[SerializeField] private Texture FriendBlip;
		
		[SerializeField] private Transform RocketTransform;
		[SerializeField] private SpawnerView SpawnerView;
		
		private float MAX_DISTANCE = 25f;
		/// <summary>
		/// Read once from Screen.height when the field is initialised and never refreshed on
		/// resize, unlike the width-based values.
		/// </summary>
		private int VERTICAL_OFFSET = Screen.height/ 6;
		
		private int m_screenWidth;
		private float m_mapScale;
		private Vector2 m_mapCenter;
		private int m_radarWidth;
		private int m_blipSize;
		
		void Start () 
		{
			m_screenWidth = Screen.width;
			
			m_radarWidth= Screen.width/ 8;
			
			m_blipSize = Screen.width / 100;
			
			// This is integer division, so the scale is a whole number. A width of 1080 gives 2,
			// and any width below 390 gives 0, which puts every blip on the centre.
			m_mapScale = Screen.width / 390;
			
			// Example at width 800: the radar is 100 pixels wide, centre x is 75, and centre y is
			// 50 plus the vertical offset. The background square is drawn centred on this point.
			m_mapCenter = new Vector2((m_radarWidth - m_radarWidth/4), m_radarWidth/2 + VERTICAL_OFFSET);		
		}
		
		void Update()
		{
			if ( m_screenWidth != Screen.width)
			{
				m_radarWidth= Screen.width/ 8;
			
				m_blipSize = Screen.width / 100;
			
				m_mapScale = Screen.width / 390;
			
				m_mapCenter = new Vector2((m_radarWidth - m_radarWidth/4), m_radarWidth/2 + VERTICAL_OFFSET);
				
				m_screenWidth = Screen.width;
			}
		}
		
		void OnGUI ()
	    {
			if ( ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.RADAR))
			{
				//Displaying background texture for RADAR
				GUI.DrawTexture(new Rect(m_mapCenter.x - m_radarWidth / 2, 
				                         m_mapCenter.y - m_radarWidth / 2, 
				                         m_radarWidth, m_radarWidth),
	            	            RadarBackground);
				
				//call for each active actor one blip
				List<GameObject> instantiatedActors = SpawnerView.GetInstantiatedActors();
				
				foreach (GameObject go in instantiatedActors )
				{	
					if ( go.activeInHierarchy )
					{	
						// Every spawned actor needs an ActorTypeView component for this lookup.
						GameTaxonomy.ACTOR_TYPE actorType = go.GetComponent<ActorTypeView>().GetActorType();
						DrawBlip(go, GetTextureForActorType(actorType));
					}
				}
			}
		}
		
		private Texture GetTextureForActorType( GameTaxonomy.ACTOR_TYPE actorType )
		{
			Texture texture = null;
			
			switch (actorType) 
			{
				//money
				case GameTaxonomy.ACTOR_TYPE.MONEY:
					texture = MoneyBlip;
					break;
				//burger
				case GameTaxonomy.ACTOR_TYPE.BURGER:
					texture = BurgerBlip;
					break;
				//fuel
				case GameTaxonomy.ACTOR_TYPE.FUEL:
					texture = FuelBlip;
					break;
				//magnet
				case GameTaxonomy.ACTOR_TYPE.MAGNET:
					texture = MagnetBlip;
					break;
				//friend
				case GameTaxonomy.ACTOR_TYPE.HOLLAND:
				case GameTaxonomy.ACTOR_TYPE.ITALY:
				case GameTaxonomy.ACTOR_TYPE.JAMAICA:
					texture = FriendBlip;
					break;
				// Every actor type without a case gets the enemy blip, including NONE, BEER and
				// POTATO.
				default:
					texture = EnemyBlip;
					break;
			}
			return texture;
		}
		
		private void DrawBlip ( GameObject go, Texture aTexture ) 
	    {
			Vector3 rocketPos = RocketTransform.position;

	        Vector3 objectPos = go.transform.position;

	        float distance = Vector3.Distance(rocketPos, objectPos);

	        float xDiff = rocketPos.x - objectPos.x;
	        float yDiff = rocketPos.y - objectPos.y;
			
			//Calculating angle counterclockWise
	        float angle = Mathf.Atan2(xDiff, yDiff) * Mathf.Rad2Deg - 270 - RocketTransform.eulerAngles.y;
	        
			float xPos = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
	        float yPos = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
			
			xPos = xPos *  m_mapScale;
			yPos = yPos *  m_mapScale;
			
	        // The position is worked out for every actor, but only actors within MAX_DISTANCE are
	        // drawn. The blip rectangle is centred on the computed point.
	        if ( distance <= MAX_DISTANCE )
				GUI.DrawTexture(new Rect( m_mapCenter.x + xPos - m_blipSize/2, m_mapCenter.y + yPos - m_blipSize/ 2, m_blipSize, m_blipSize), aTexture);
	    }
	}
}
