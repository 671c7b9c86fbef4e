// Stands in for the Unity engine: colliders, the camera's screen mapping and the physics queries.
// One screen pixel is one world unit; there is no 3D physics world, so Raycast finds nothing.
namespace UnityEngine
{
	public class Collider : Component { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject { get; private set; }
		public ControllerColliderHit(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, new Vector3(0, 0, 1)); }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public static class Physics2D
	{
		/// The enabled box collider of an active object whose box holds the point.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (GameObject go in Engine.Objects)
			{
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (box == null || !box.isActiveAndEnabled) continue;
				Vector3 c = go.transform.position;
				if (System.Math.Abs(point.x - c.x) <= box.size.x / 2 && System.Math.Abs(point.y - c.y) <= box.size.y / 2) return box;
			}
			return null;
		}
	}
}
