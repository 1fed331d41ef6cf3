using UnityEngine;
using Polandball.Code.Model;
using Polandball.Code.Model.Driver;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Controller
{
	/// <summary>
	/// The state of one round: health, fuel, money, checkpoints, magnet and input delay. A round
	/// ends through BeforeEndGame and then EndGame, which saves it and raises EndGameEvent once.
	/// </summary>
	public class RocketController
	{
		public delegate void EndGameDelegate(GameTaxonomy.ENDGAME type);
		public event EndGameDelegate EndGameEvent;

		public delegate void BeforeEndGameDelegate(GameTaxonomy.BEFORE_END_TYPE type);
		public event BeforeEndGameDelegate OnBeforeEndGameEvent;

		public delegate void TotalMoneyRoundDelegate(int totalMoney, int howMuch);
		public event TotalMoneyRoundDelegate OnTotalMoneyRoundEvent;

		public delegate void TotalMoneyDelegate(int totalMoney);
		public event TotalMoneyDelegate OnTotalMoneyEvent;

		public delegate void ResetCameraPosition(Vector2 position);
		public event ResetCameraPosition OnResetCameraPositionEvent;

		public delegate void TotalFuelDelegate(float fuel);
		public event TotalFuelDelegate OnTotalFuelEvent;

		// amount picked up and where the rocket was
		public delegate void CollisionDelegate(int amount, Vector3 position);
		public event CollisionDelegate OnMoneyCollisionEvent;
		public event CollisionDelegate OnBurgerCollisionEvent;
		public event CollisionDelegate OnFuelCollisionEvent;

		public delegate void CheckPointDelegate();
		public event CheckPointDelegate CheckPointEvent;

		public delegate void BoostActiveDelegate(bool isActive);
		public event BoostActiveDelegate OnBoostActive;

		public delegate void AdFinishedDelegate();
		public event AdFinishedDelegate OnAdFinishedEvent;

		// fuel burnt per second, and how much more with boosters; the brake burns none
		public const float FUEL_CONSUMPTION = 20f;
		public const float BOOSTER_CONSUMPTION_FACTOR = 2f;
		public const float MAGNET_DURATION = 10f;
		public const float INPUT_DELAY = 2f;

		private PlayerModel m_Model;
		private UpdateController m_UpdateController;
		private RocketPhysics m_RocketPhysics;
		private Rigidbody2D m_RigidBody;
		private Transform m_ResetTransform;

		private int m_MoonDistance;
		private float m_BarMaxValue;

		private bool m_RoundActive;
		private bool m_BeforeEndDone;
		private float m_RoundHeight;
		private int m_RoundMoney;
		private int m_LastRound;
		private int m_CheckPointsPassed;

		private bool m_MagnetActive;
		private float m_MagnetStartTime;
		private float m_InputDelayStartTime = float.MinValue;
		private bool m_IsBoostingSound;

		public RocketController(PlayerModel model, UpdateController updateController)
		{
			m_Model = model;
			m_UpdateController = updateController;
			m_RocketPhysics = new RocketPhysics(model);
			// the moon is at the top of the distance bar; the model's distance until the bar says so
			m_BarMaxValue = model.TotalDistance;
			model.StatusComponent.OnChangeEvent += StatusChanged;
		}

		// every change of the saved money (a round, an ad, the shop) reaches the money labels
		private void StatusChanged(GameTaxonomy.PLAYER_STATUS status, int value)
		{
			if (status == GameTaxonomy.PLAYER_STATUS.MONEY && OnTotalMoneyEvent != null)
				OnTotalMoneyEvent(value);
		}

		public void SetRigidBody(Rigidbody2D rigidBody, Transform resetTransform)
		{
			m_RigidBody = rigidBody;
			m_ResetTransform = resetTransform;
			m_RocketPhysics.SetRigidBody(rigidBody);
		}

		public Rigidbody2D GetRigidBody() { return m_RigidBody; }

		public RocketPhysics GetRocketPhysics() { return m_RocketPhysics; }

		public float GetPositionX() { return m_RigidBody.position.x; }

		public float GetPositionY() { return m_RigidBody.position.y; }

		public void SetDistanceMoon(int moonDistance, float barMaxValue)
		{
			m_MoonDistance = moonDistance;
			m_BarMaxValue = barMaxValue;
		}

		/************************************ health ************************************/

		public int GetInitialHealth() { return (int)m_Model.TotalArmor; }

		public int GetCurrentHealth() { return m_Model.CurrentHealth; }

		// a new round starts with full health
		public void ResetHealth()
		{
			m_Model.CurrentHealth = GetInitialHealth();
			StartRound();
		}

		public void UpdateHealth(int amount)
		{
			m_Model.CurrentHealth = Mathf.Min(m_Model.CurrentHealth + amount, GetInitialHealth());
			if (m_Model.CurrentHealth <= 0)
			{
				m_Model.CurrentHealth = 0;
				BeforeEndGame(GameTaxonomy.BEFORE_END_TYPE.NO_LIFE);
			}
		}

		public void UpdateHealth_UI(int amount, Vector3 position)
		{
			if (OnBurgerCollisionEvent != null)
				OnBurgerCollisionEvent(amount, position);
		}

		/************************************ fuel ************************************/

		public float GetTotalFuel() { return m_Model.TotalFuel; }

		public void ResetFuel()
		{
			m_Model.CurrentFuel = GetTotalFuel();
			RaiseFuel();
		}

		public void UpdateFuel(int amount)
		{
			m_Model.CurrentFuel = Mathf.Min(m_Model.CurrentFuel + amount, GetTotalFuel());
			RaiseFuel();
		}

		public void UpdateFuel_UI(int amount, Vector3 position)
		{
			if (OnFuelCollisionEvent != null)
				OnFuelCollisionEvent(amount, position);
		}

		public void UpdateFuelConsumption(bool brake, bool useBoosters)
		{
			float consumption = FUEL_CONSUMPTION * Time.deltaTime;
			if (useBoosters)
				consumption *= BOOSTER_CONSUMPTION_FACTOR;
			else if (brake)
				consumption = 0;

			m_Model.CurrentFuel -= consumption;
			RaiseFuel();
			if (m_Model.CurrentFuel < 0)
			{
				BeforeEndGame(GameTaxonomy.BEFORE_END_TYPE.NO_FUEL);
			}
		}

		private void RaiseFuel()
		{
			if (OnTotalFuelEvent != null)
				OnTotalFuelEvent(m_Model.CurrentFuel);
		}

		/************************************ money ************************************/

		// saved money and this round's coins, scaled by the money attribute
		public int GetTotalMoney() { return m_Model.TotalMoney; }

		public int GetLastRound() { return m_LastRound; }

		public void UpdateMoney(Vector3 position, int amount, bool fromCountry)
		{
			m_RoundMoney = Mathf.Max(m_RoundMoney + amount, 0);
			if (OnMoneyCollisionEvent != null)
				OnMoneyCollisionEvent(amount, position);
			if (OnTotalMoneyRoundEvent != null)
				OnTotalMoneyRoundEvent(m_Model.TotalMoney, m_RoundMoney);
		}

		// a finished ad pays the last round's money once more
		public void WinMoneyFromAds()
		{
			m_UpdateController.UpdateStatus(GameTaxonomy.PLAYER_STATUS.MONEY, m_Model.TotalMoney + m_LastRound);
			if (OnAdFinishedEvent != null)
				OnAdFinishedEvent();
		}

		/************************************ checkpoints and distance ************************************/

		public int[] GetAllCheckPoints() { return m_Model.CheckPointsPercetages; }

		public float GetBestDistance() { return m_Model.BestDistance; }

		// raises CheckPointEvent once for each checkpoint height the rocket passes
		public void ComputeCheckPoint()
		{
			if (!m_RoundActive || m_CheckPointsPassed >= m_Model.CheckPointsPercetages.Length)
				return;

			if (GetPositionY() >= m_Model.CheckPointPercentage * m_BarMaxValue / 100f)
			{
				m_Model.IncreaseCheckPoint();
				++m_CheckPointsPassed;
				if (CheckPointEvent != null)
					CheckPointEvent();
			}
		}

		/************************************ magnet, boosters, input ************************************/

		public bool MagnetActive { get { return m_MagnetActive; } }

		public void ActivateMagnet(bool active)
		{
			m_MagnetActive = active;
			m_MagnetStartTime = Time.time;
		}

		// the magnet runs out after MAGNET_DURATION and its effect goes with it
		public void UpdateMagnet(GameObject magnetParticle, ParticleSystem particleSystem)
		{
			if (m_MagnetActive && Time.time - m_MagnetStartTime >= MAGNET_DURATION)
			{
				m_MagnetActive = false;
				particleSystem.Stop();
				magnetParticle.SetActive(false);
			}
		}

		public void ActivateBoosterButton(bool active)
		{
			if (OnBoostActive != null)
				OnBoostActive(active);
		}

		public void SetIsBoostingSound(bool isBoosting) { m_IsBoostingSound = isBoosting; }

		public bool GetIsBoostingSound() { return m_IsBoostingSound; }

		// input waits INPUT_DELAY seconds after a round ends, so a held tap does not hit the end panel
		public void StartInputDelay()
		{
			m_InputDelayStartTime = Time.time;
		}

		public bool CanUseInput()
		{
			return Time.time - m_InputDelayStartTime >= INPUT_DELAY;
		}

		/************************************ round ************************************/

		private void StartRound()
		{
			m_RoundActive = true;
			m_BeforeEndDone = false;
			m_RoundMoney = 0;
			m_RoundHeight = 0;
			m_CheckPointsPassed = 0;
			m_Model.ResetCheckPoints();
		}

		// no fuel, no life or the ground: once a round
		public void BeforeEndGame(GameTaxonomy.BEFORE_END_TYPE type)
		{
			if (!m_RoundActive || m_BeforeEndDone)
				return;

			m_BeforeEndDone = true;
			m_RoundHeight = GetPositionY();
			// the flight is over, so the turn counts from here
			CountTurn();
			if (OnBeforeEndGameEvent != null)
				OnBeforeEndGameEvent(type);
		}

		/// <summary>
		/// Ends the round once. With saveRound its money, kilometres and best distance are saved,
		/// and its turn if BeforeEndGame has not counted it; the back button ends it without.
		/// </summary>
		public void EndGame(bool saveRound, GameTaxonomy.ENDGAME type)
		{
			if (!m_RoundActive)
				return;

			m_RoundActive = false;
			m_LastRound = 0;
			if (saveRound)
			{
				if (!m_BeforeEndDone)
				{
					m_RoundHeight = GetPositionY();
					CountTurn();
				}
				m_LastRound = (int)(m_RoundMoney * m_Model.AttributesModel().MoneyAttributesPercentage / 100f);
				m_UpdateController.UpdateStatus(GameTaxonomy.PLAYER_STATUS.MONEY, m_Model.TotalMoney + m_LastRound);

				int km = (int)(Mathf.Max(m_RoundHeight, 0) * m_MoonDistance / m_BarMaxValue);
				if (km > m_UpdateController.GetKMNumber())
					m_UpdateController.UpdateStatus(GameTaxonomy.PLAYER_STATUS.KM, km);
				if (m_RoundHeight > m_Model.BestDistance)
					m_UpdateController.UpdateStatus(GameTaxonomy.PLAYER_STATUS.BESTDISTANCE, m_RoundHeight);
			}
			m_RoundMoney = 0;
			// the rocket is back at its start with full health
			m_Model.CurrentHealth = GetInitialHealth();
			ResetRocket();

			if (EndGameEvent != null)
				EndGameEvent(type);
		}

		private void CountTurn()
		{
			m_UpdateController.UpdateStatus(GameTaxonomy.PLAYER_STATUS.TURN, m_UpdateController.GetTurnNumber() + 1);
		}

		private void ResetRocket()
		{
			if (m_RigidBody == null || m_ResetTransform == null)
				return;

			m_RigidBody.velocity = Vector2.zero;
			m_RigidBody.angularVelocity = 0;
			m_RigidBody.rotation = 0;
			m_RigidBody.position = m_ResetTransform.position;
			m_RigidBody.transform.position = m_ResetTransform.position;
			m_RigidBody.transform.rotation = Quaternion.identity;
			if (OnResetCameraPositionEvent != null)
				OnResetCameraPositionEvent(m_ResetTransform.position);
		}
	}
}
