// Stand-in for Unity's value types, wheel and body components, colliders and the small classes the
// scripts name. Nothing here simulates: the host sets what physics would (wheel rpm, body velocity).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	/// <summary>Keeps the Euler angles it was made from.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public class WheelCollider : Component
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public float radius;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 };
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public class Texture2D : Object
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
