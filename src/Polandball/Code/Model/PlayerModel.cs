using UnityEngine;
using System.Collections.Generic;

using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.XML;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.Components;

namespace Polandball.Code.Model {
    // <summary>
    // Clase que representa el modelo del jugador
    // </summary>
    public class PlayerModel : IModel {

        // interface que carga los valores configurables
		private ISeedsModel m_seeds;

        // taxonomias
        private IComponent<GameTaxonomy.PLAYER_STATUS, BasicAsset> m_StatusComponent;
        private IComponent<GameTaxonomy.PLAYER_SETTINGS, BasicAsset> m_SettingsComponent;
        private ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> m_ItemsAvailabilityModel;
        private ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> m_ItemsBoughtModel; 
        
        // Modelos que contienen la informacion de los componentes actuales del polandball y sus estadisticas
        private IItemsModel m_itemsModel;

        // modelo que contiene actaulmente los puntos de atributos
        private IAttributesModel m_attributeModel;

        // contador de checkpoints
        private int m_countCheckPoint;
        private int m_TotalDistance;

        //constantes que se utilizaran dentro del juego
		public const float MAX_AERODINAMICITY_FACTOR = 99f;
		public const float MAX_FUEL_CONTAINER_MASS = 999999f;
		public const float MIN_FUEL_CONTAINER_MASS = 0f;
		public const float MAX_TOTAL_MASS = 999999f;
		public const float MIN_TOTAL_MASS = 0f;
		public const float GRAVITY = 0.009800001f;
		public const float MAX_VELOCITY_MAGNITUDE = 9999f;
		public const float GLOBAL_ATTENUATION = 10000f;

        // fuerzas que interviene con el polandball continuamente.Una es inamovible y la otra se ira actualizando a medida que los objetos se vayan actualizando
        private Vector2 m_AirDragFORCE;
		private Vector2 m_TotalRocketFORCE_lastFrame;
		
		
		/*
         *  EngineThrust
         * 
         *  Aceleracion que produce el motor. Esta aceleracion se vera reducida a medida que se llene el depósito
         *  de combustible 
         *
         */
		
		private float m_thrust;
		
		/// <summary>
		/// Every instance builds its own seeds, models and components in Init.
		/// </summary>
		public PlayerModel ()
		{
			Init();
		}
		
		
		/****************************************** Clase que almacena los valores de las diferentes fuerzas que actuan con el jugador **********************************/
		
		/*
		 * EngineThrustFORCE
		 * 
		 * Fuerza que produce el motor en el jugador
		 * 
		 */	
		public Vector2 EngineThrustFORCE {
			get;
			set;
		}
        public Vector2 GetEngineThrustForce()
        {
            return EngineThrustFORCE;
        }
        public void SetEngineThrustAccel_DEV(float value)
        {
            TotalEngineThrustACCEL = value;
        }

		/*
		 * WeightFORCE
		 * 
		 * Fuerza que produce el peso del jugador
		 * 
		 */	
		public Vector2 WeightFORCE {
			get;
			set;
		}
        public Vector2 GetWeightForce()
        {
            return WeightFORCE;
        }

		/*
		 * WindFORCE
		 * 
		 * Fuerza que produce el aire. La fuerza se ira actualizando en el aerodinamicityComponent
		 * 
		 */	
		public Vector2 WindFORCE {
			get;
			set;
		}
        public Vector2 GetWindForce()
        {
            return WindFORCE;
        }

		/*
		 * TotalRocketFORCE
		 * 
		 * Suma resultante de todas las fuerzas que actuan sobre el jugador
		 * 
		 */
		public Vector2 TotalRocketFORCE {
			get;
			set;
		}
        public Vector2 GetTotalRocketForce()
        {
            return TotalRocketFORCE;
        }

        /*********************************************************************************************************************************/


        /// <summary>
		/// Método de inicialización local
		/// </summary>
		private void Init()
		{
            // carga valores iniciales para el modelo
            m_seeds = new SeedsModel();
			// The seed tables must be filled before the models below are built, because their
			// constructors receive m_seeds or its initial availability and bought dictionaries.
			m_seeds.InitializeAttributes();
			m_seeds.InitializeUpgrades();
            m_seeds.InitializeAvailability();
            m_seeds.InitializeCheckPoints();
            m_seeds.InitializeModelBought();

            // Asignamos al modelo los create components
            m_itemsModel = new ItemsModel(m_seeds);
            m_attributeModel = new AttributesModel(m_seeds);
            m_ItemsAvailabilityModel = new UpgradeModelAvailability(m_seeds.g_InitialModelsAvailability); 
            m_ItemsBoughtModel = new ModelBought(m_seeds.g_InitialModelsBought);

            // components para el estado del player y los datos del usuario
            m_StatusComponent = new StatusComponent(new PlayerPrefsStatus());
            m_SettingsComponent = new Assets.Code.Model.Components.SettingsComponent(new Assets.Code.Model.XML.XMLSettings());


            // These start values hold until StatusComponent raises a change. The subscription is
            // made last, after every component exists.
            TotalMoney = 0;
            CurrentHealth = 0;
            CurrentFuel = 0;
            m_countCheckPoint = 0;
            // Nothing in this class changes the distance after this, because TotalDistance has an
            // empty private setter. The int is returned as a float.
            m_TotalDistance = 5000;

            // creamos los receivers
            m_StatusComponent.OnChangeEvent += UpdateStatusEvent;
            
		}

        /// <summary>
        /// Only MONEY and BESTDISTANCE change state here. TURN and any other status are ignored.
        /// The int value is widened to float when stored in BestDistance.
        /// </summary>
        private void UpdateStatusEvent( GameTaxonomy.PLAYER_STATUS status, int value)
        {
            switch (status)
            {
                case GameTaxonomy.PLAYER_STATUS.MONEY:
                    TotalMoney = value;
                    break;
                case GameTaxonomy.PLAYER_STATUS.TURN:
                    break;
                case GameTaxonomy.PLAYER_STATUS.BESTDISTANCE:
                    BestDistance = value;
                    break;
            }
        }
		/*********************************************Variables del jugador*********************************************/
		// Estado de la nave
       
        public int TotalMoney { get; set; }

        // mejor distancia conseguida
        public float BestDistance { get; set; }

       // salud de la nave
        public int CurrentHealth { get; set; }










		/*
		 * Posicion actual de la sonda de control del combustible. 
		 * Servira de dependencia para algunos calculos usados para el desarrollo del juego.
		 */
		public float CurrentFuel {
			get;
			set;
		}

        public int UpdateTotalMoney(GameTaxonomy.PLAYER_MONEY_EVENT moneyEvent, int amount)
        {
            return 0;
        }

        // reseta la cuenta
        public void ResetMoney(int amount)
        {
            // The in-memory total is set first, then the same amount is written through the status
            // component under MONEY.
            TotalMoney = amount;
            m_StatusComponent.SaveXML(GameTaxonomy.PLAYER_STATUS.MONEY, amount);
        }

	/*	 * MODIFICACIONES SOBRE MODELO *
		 * 
		 * Suma de las piezas seleccionadas activas y las modificaciones desde la Tienda.
		 * Se determina la coherencia de las mismas para que estos procesos queden limpios.
		 */
		/*
		 * TotalArmor
		 * 
		 * Determina el blindaje total del cohete 
		 * 
		 */
		
		public float TotalArmor {
			// The item value is scaled by the attribute percentage. For example, item armour 200
			// at 150 percent gives 200 * 150 / 100 = 300, while 100 percent leaves the item value
			// unchanged. Fuel, weight, thrust, drag and handling follow the same pattern.
			get { return m_itemsModel.ItemArmor * m_attributeModel.ArmorAttributesPercentage/100; }
		}
		
		/*
		 * TotalFuel
		 * 
		 * Determina el combustible total del cohete 
		 * 
		 */	
		public float TotalFuel {
			get 
			{				
				return m_itemsModel.ItemFuel * m_attributeModel.FuelAttributesPercentage/100;
			}
		}
		
		/*
		 * TotalWeight
		 * 
		 * Determina el peso total del cohete 
		 * 
		 */	
		public float TotalWeight{
			get { 
                return m_itemsModel.ItemWeight * m_attributeModel.WeightAttributesPercetage/100;
			}
		}
	
		/*
		 * TotalEngineThrust
		 * 
		 * Determina la aceleracion que produce el motor ajustada 
		 * 
		 */	
		public float TotalEngineThrustACCEL {
			get 
			{ 
				// Each read recomputes the value from the items and attributes and stores it in
				// m_thrust, replacing whatever the setter or SetEngineThrustAccel_DEV wrote there.
				m_thrust =  m_itemsModel.ItemEngineThrust * m_attributeModel.ThrustAttributesPercetage/100;
				return 	m_thrust;
			}
			set 
			{
				 m_thrust = value;
			}
		}
		
		
		/*
		 * TotalAerodinamicityDrag
		 * 
		 * Determina el coeficiente aerodinamico frontal 
		 * 
		 */	
		public float TotalAerodinamicityDrag {
			get 
			{
				return m_itemsModel.ItemAerodinamicityDrag * m_attributeModel.DragAttributesPercentage/100;
			}
			private set 
			{		
			}
		}
		/*
		 * TotalHandling
		 * 
		 * Determina maniobra 
		 * 
		 */	
		public float TotalHandling {
            get { return m_itemsModel.ItemHandling * m_attributeModel.HandlingAttributesPercentage/100; }
		}

       

        public float TotalBooster
        {
            get
            {
                // Booster thrust comes straight from the items, with no attribute percentage
                // applied, unlike the other totals.
                return m_itemsModel.BoostersThrust;
            }
        }

		//--------------------------------------------------

		// accessors
		public IItemsModel ItemsModel()
		{
			return m_itemsModel;
		}
		
		public IAttributesModel AttributesModel()
		{
			return m_attributeModel;
		}

        public IComponent<GameTaxonomy.PLAYER_STATUS, BasicAsset> StatusComponent
        {
            get
            {
                return m_StatusComponent;
            }
            private set{}
        }

        public IComponent<GameTaxonomy.PLAYER_SETTINGS, BasicAsset> SettingsComponent
        {
            get
            {
                return m_SettingsComponent;
            }
            private set{}
        }

        public ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> ItemsAvailabilityModel
		{
			get 
			{
				return m_ItemsAvailabilityModel;
			}
            private set{}
		}	

        public ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> ItemsBoughtModel
		{
			get 
			{
				return m_ItemsBoughtModel;
			}
            private set{}
		}

        public float TotalDistance
        {
            get 
            {
                return m_TotalDistance;
            }
            private set {}
        }


        public float CheckPointPercentage
        {
            get
            {
                // Indexes the seed percentages by the checkpoint counter. IncreaseCheckPoint has
                // no upper bound, so once the counter reaches the array length this read throws
                // IndexOutOfRangeException until ResetCheckPoints sets it back to 0.
                return m_seeds.CheckPointsPercetages[m_countCheckPoint];
            }
            private set{ }
        }

        public int[] CheckPointsPercetages
        {
            get
            {
                return m_seeds.CheckPointsPercetages;
            }
            private set{}
        }

        public void IncreaseCheckPoint()
        {
            ++m_countCheckPoint;
        }

        public void ResetCheckPoints()
        {
            m_countCheckPoint = 0;
        }

        public bool ResetItemsAvailability()
        {
            // A new instance replaces the old one, so any reference taken earlier from
            // ItemsAvailabilityModel still points at the previous object. DeleteAll runs before
            // LoadAll on the new instance, and the method always returns true.
            m_ItemsAvailabilityModel = new UpgradeModelAvailability(m_seeds.g_InitialModelsAvailability);            
            m_ItemsAvailabilityModel.DeleteAll();
            m_ItemsAvailabilityModel.LoadAll();
            return true;
        }

        public bool ResetItemsBought()
        {
            // A new instance replaces the old one, so references taken earlier from
            // ItemsBoughtModel keep the previous object. DeleteAll runs before LoadAll, and the
            // method always returns true.
            m_ItemsBoughtModel = new ModelBought(m_seeds.g_InitialModelsBought);
            m_ItemsBoughtModel.DeleteAll();
            m_ItemsBoughtModel.LoadAll();

            return true;
        }
	}
}
