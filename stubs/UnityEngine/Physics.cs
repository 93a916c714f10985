// Stand-in for the Unity engine's physics components. There is no simulation: a Rigidbody holds the
// values and forces the code gives it, and the host delivers collisions and triggers as messages.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange,
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
		public float angularDrag = 0.05f;
		public float mass = 1f;

		/// <summary>A continuous force acts over one physics step of 0.02 s.</summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (0.02f / mass);
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			Vector3 torque = new Vector3(x, y, z);
			switch (mode) {
			case ForceMode.Force:
				torque = torque * (0.02f / mass);
				break;
			case ForceMode.Acceleration:
				torque = torque * 0.02f;
				break;
			case ForceMode.Impulse:
				torque = torque / mass;
				break;
			}
			angularVelocity = angularVelocity + torque;
		}

		public void WakeUp()
		{
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		readonly Collider other;

		public Collision(Collider other)
		{
			this.other = other;
		}

		public Collider collider {
			get { return other; }
		}

		public GameObject gameObject {
			get { return other.gameObject; }
		}
	}
}
