// Stand-in for the Unity engine: the vectors, rotations, bounds and random numbers the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x=x; this.y=y; }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x=x; this.y=y; this.z=z; }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z); }
		public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x*f, a.y*f, a.z*f); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return default(Quaternion); } }
		public static Quaternion Euler(float x, float y, float z){ return new Quaternion { eulerAngles=new Vector3(x, y, z) }; }
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max){ return Math.Max(min, Math.Min(max, value)); }
		public static int RoundToInt(float f){ return (int)Math.Round(f); }
	}

	public static class Random {
		static System.Random random=new System.Random();
		/// <summary>
		/// A seed gives System.Random's sequence, not the numbers Unity gives for that seed.
		/// </summary>
		public static void InitState(int seed){ random=new System.Random(seed); }
		public static int Range(int min, int max){ return random.Next(Math.Min(min, max), Math.Max(min, max)); }
	}

	public struct Bounds {
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size){ this.center=center; extents=size*0.5f; }
	}

	public struct Plane {
		public Vector3 normal;
		public float distance;
	}

	public static class GeometryUtility {
		// The four side planes of an orthographic view; a point is inside when normal.p + distance >= 0 for all.
		public static Plane[] CalculateFrustumPlanes(Camera camera){
			Vector3 p=camera.transform.position;
			float h=camera.orthographicSize, w=h*camera.aspect;
			// Four side planes only, unlike Unity's six, so near and far never exclude bounds.
			return new[]{ Side(1, 0, w-p.x), Side(-1, 0, w+p.x), Side(0, 1, h-p.y), Side(0, -1, h+p.y) };
		}

		static Plane Side(float x, float y, float distance){
			return new Plane { normal=new Vector3(x, y, 0), distance=distance };
		}

		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds){
			foreach(Plane p in planes){
				float reach=Math.Abs(p.normal.x)*bounds.extents.x+Math.Abs(p.normal.y)*bounds.extents.y;
				if(p.normal.x*bounds.center.x+p.normal.y*bounds.center.y+p.distance<-reach){
					return false;
				}
			}
			return true;
		}
	}
}
