using UnityEngine;

namespace Polandball.Code.Model.Driver
{
	/// <summary>
	/// Moves the rocket's Rigidbody2D each physics step from the model's forces: engine thrust
	/// along the rocket's up while there is fuel and no brake (or the boosters fire), boosters,
	/// weight and air drag; the axis turns it by the handling. The forces of the last step stay
	/// in the model.
	/// </summary>
	public class RocketPhysics
	{
		// degrees per second at handling 1
		public const float TURN_SPEED = 120f;
		// drag is this many times stronger with the brake on
		public const float BRAKE_DRAG_FACTOR = 4f;
		// speed a push from Holland, Jamaica or Italy adds
		public const float PUSH_SPEED = 30f;
		// the engine reaches its full thrust this many seconds after the start
		public const float THRUST_RAMP_TIME = 1f;
		// GRAVITY is in km/s², the world in metres
		private const float GRAVITY_SCALE = 1000f;

		private PlayerModel m_Model;
		private Rigidbody2D m_RigidBody;
		private float m_StartTime;

		public RocketPhysics(PlayerModel model)
		{
			m_Model = model;
		}

		public void SetRigidBody(Rigidbody2D rigidBody)
		{
			m_RigidBody = rigidBody;
			// the weight below is the only gravity
			m_RigidBody.gravityScale = 0;
		}

		public void ResetRocketStartTime()
		{
			m_StartTime = Time.time;
		}

		public Vector2 TotalRocketForce()
		{
			return m_Model.GetTotalRocketForce();
		}

		public void UpdatePhysics(float axis, bool brake, bool useBoosters, bool push, bool finished)
		{
			float dt = Time.fixedDeltaTime;
			m_RigidBody.mass = Mathf.Max(m_Model.TotalWeight, 1f);

			if (finished)
			{
				// at the moon the rocket comes to rest
				m_Model.EngineThrustFORCE = m_Model.WeightFORCE = m_Model.WindFORCE = Vector2.zero;
				m_Model.TotalRocketFORCE = Vector2.zero;
				m_RigidBody.velocity = m_RigidBody.velocity * 0.9f;
				return;
			}

			m_RigidBody.rotation -= axis * m_Model.TotalHandling * TURN_SPEED * dt;
			float angle = m_RigidBody.rotation * Mathf.Deg2Rad;
			Vector2 up = new Vector2(-Mathf.Sin(angle), Mathf.Cos(angle));

			// unless the boosters fire, the brake cuts the engine, which is why it burns no fuel
			float thrust = 0;
			if (m_Model.CurrentFuel > 0 && (!brake || useBoosters))
			{
				thrust = m_Model.TotalEngineThrustACCEL * Mathf.Clamp01((Time.time - m_StartTime) / THRUST_RAMP_TIME);
				if (useBoosters)
					thrust += m_Model.TotalBooster;
			}
			m_Model.EngineThrustFORCE = up * thrust;
			m_Model.WeightFORCE = Vector2.down * m_Model.TotalWeight * PlayerModel.GRAVITY * GRAVITY_SCALE;

			Vector2 velocity = m_RigidBody.velocity;
			float drag = Mathf.Min(m_Model.TotalAerodinamicityDrag, PlayerModel.MAX_AERODINAMICITY_FACTOR) / PlayerModel.MAX_AERODINAMICITY_FACTOR;
			if (brake)
				drag *= BRAKE_DRAG_FACTOR;
			m_Model.WindFORCE = -velocity * velocity.magnitude * drag;

			m_Model.TotalRocketFORCE = m_Model.EngineThrustFORCE + m_Model.WeightFORCE + m_Model.WindFORCE;
			velocity += m_Model.TotalRocketFORCE / m_RigidBody.mass * dt;
			if (push)
				velocity += up * PUSH_SPEED;
			m_RigidBody.velocity = Vector2.ClampMagnitude(velocity, PlayerModel.MAX_VELOCITY_MAGNITUDE);
		}
	}
}
