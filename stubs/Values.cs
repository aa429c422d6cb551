// Stand-in for Unity's value types: Vector3, Quaternion (kept as Euler angles), Color and Rect with the
// members that the scripts use; Vector2, Vector2Int, Vector4 and Color32 are named by fields only.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		
		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}
	
	public struct Quaternion
	{
		/// <summary>
		/// Keeps the wrapped angles as given: Unity may return an equal rotation as another triple,
		/// and its default quaternion has all-zero components, while a default one here reads as no
		/// rotation.
		/// </summary>
		private Vector3 angles;
		
		/// <summary>
		/// Each angle in [0, 360).
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return angles; }
		}
		
		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion rotation;
			rotation.angles = new Vector3(Wrap(x), Wrap(y), Wrap(z));
			return rotation;
		}
		
		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}
		
		private static float Wrap(float angle)
		{
			angle %= 360;
			if(angle < 0)
				angle += 360;
			return angle >= 360 ? 0 : angle;
		}
	}
	
	public struct Color
	{
		public float r, g, b, a;
		
		public static readonly Color green = new Color(0, 1, 0);
		public static readonly Color cyan = new Color(0, 1, 1);
		
		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
	
#pragma warning disable 0660, 0661
	public struct Rect
	{
		public float x, y, width, height;
		
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		
		public static bool operator ==(Rect a, Rect b)
		{
			return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		}
		
		public static bool operator !=(Rect a, Rect b)
		{
			return !(a == b);
		}
	}
	
#pragma warning restore 0660, 0661
	
	public struct Vector2
	{
	}
	
	public struct Vector2Int
	{
	}
	
	public struct Vector4
	{
	}
	
	public struct Color32
	{
	}
}
