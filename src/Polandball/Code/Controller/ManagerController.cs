/*
 * Creates the PlayerModel and every controller once in Awake, then publishes itself through the
 * static Instance so other components reach those controllers through its getters. The update, XML
 * and settings controllers are built first around the same model, and RocketController is handed
 * the same UpdateController instance. It also tracks the current player mode with a flag that is
 * raised on a real change and stays raised until ResetJustChangedPlayerState clears it. The
 * selected shop item, model, attribute and image are held in plain properties for the shop views
 * to share.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Code.Controller;
using Polandball.Code.ControllerInterface;
using Polandball.Code.Model;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Controller
{
	/// <summary>
	/// The start of the game: builds the player model and every controller once, in Awake, so the
	/// other objects' Awake can reach them through Instance. It also holds the player mode and the
	/// shop selection.
	/// </summary>
	public class ManagerController : MonoBehaviour
	{
		/// <summary>
		/// Instance is null until this component's Awake runs. A second ManagerController's Awake
		/// would overwrite it.
		/// </summary>
		public static ManagerController Instance { get; private set; }

		private PlayerModel m_Model;
		private UpdateController m_UpdateController;
		private XMLController m_XMLController;
		private SettingsController m_SettingsController;
		private RocketController m_RocketController;
		private SpawnerController m_SpawnerController;
		private TerrainController m_TerrainController;
		private TutorialController m_TutorialController;
		private CameraController m_CameraController;
		private BackGroundController m_BackGroundController;
		private PlayGamesController m_PlayGamesController;

		private GameTaxonomy.PLAYER_MODE m_PlayerMode = GameTaxonomy.PLAYER_MODE.NONE;
		private bool m_JustChangedPlayerState;

		// shop selection
		public GameTaxonomy.PLAYER_ITEMS Selected_Item { get; set; }
		public GameTaxonomy.UPGRADE_MODELS Selected_UpgradeModel { get; set; }
		public GameTaxonomy.PLAYER_ATTRIBUTES Selected_Attribute { get; set; }
		public int Selected_Attribute_Index { get; set; }
		public Image Selected_Attribute_Image { get; set; }

		private void Awake()
		{
			Instance = this;

			m_Model = new PlayerModel();
			// created before any ...OnStart load, so it hears the changes those loads raise
			m_UpdateController = new UpdateController(m_Model);
			m_XMLController = new XMLController(m_Model);
			m_SettingsController = new SettingsController(m_Model);

			// RocketController gets this same UpdateController, so its money, turn, kilometre and
			// best-distance updates go through the one instance.
			m_RocketController = new RocketController(m_Model, m_UpdateController);
			m_SpawnerController = new SpawnerController();
			m_TerrainController = new TerrainController();
			m_TutorialController = new TutorialController();
			m_CameraController = new CameraController();
			m_BackGroundController = new BackGroundController();
			m_PlayGamesController = new PlayGamesController();
		}

		public GameTaxonomy.PLAYER_MODE PlayerMode
		{
			get { return m_PlayerMode; }
			set
			{
				// The flag is raised only when the mode actually changes. Setting the same mode
				// again leaves the flag as it was and does not clear it; for example NONE then X
				// raises it, and X again keeps it raised.
				if (m_PlayerMode != value)
				{
					m_JustChangedPlayerState = true;
				}
				m_PlayerMode = value;
			}
		}

		public void ChangePlayerState(GameTaxonomy.PLAYER_MODE mode)
		{
			PlayerMode = mode;
		}

		public bool JustChangedPlayerState()
		{
			return m_JustChangedPlayerState;
		}

		public void ResetJustChangedPlayerState()
		{
			// This is the only place the flag is cleared, so a caller that reads
			// JustChangedPlayerState must reset it to catch the next change.
			m_JustChangedPlayerState = false;
		}

		// ads run on the phone builds only
		public bool MobileAdsActivated
		{
			// Only Android and iPhone player builds return true; the editor and desktop builds
			// return false.
			get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
		}

		public int GetTotalMoney()
		{
			return m_Model.TotalMoney;
		}

		public GameTaxonomy.UPGRADE_MODELS GetModelType(GameTaxonomy.PLAYER_ITEMS item, int index)
		{
			// The model's items model looks up the upgrade model for this item and index.
			return m_Model.ItemsModel().GetModelType(item, index);
		}

		public UpdateController GetUpgradeController() { return m_UpdateController; }
		public XMLController GetXMLController() { return m_XMLController; }
		public SettingsController GetSettingsController() { return m_SettingsController; }
		public RocketController GetRocketController() { return m_RocketController; }
		public SpawnerController GetSpawnerController() { return m_SpawnerController; }
		public TerrainController GetTerrainController() { return m_TerrainController; }
		public TutorialController GetTutorialController() { return m_TutorialController; }
		public CameraController GetCameraController() { return m_CameraController; }
		public BackGroundController GetBackGroundController() { return m_BackGroundController; }
		public PlayGamesController GetPlayGamesController() { return m_PlayGamesController; }
	}
}
