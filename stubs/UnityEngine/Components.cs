// Stand-in for the Unity engine: the built-in components the game's scripts use.
using System;
using System.Collections.Generic;
using StbImageSharp;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize, aspect;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class Renderer : Component {
		public Vector3 size;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class SpriteRenderer : Renderer {
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public enum RigidbodyType2D { Dynamic, Kinematic }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public RigidbodyType2D bodyType;
	}

	public class Animator : Behaviour {
		Dictionary<string, int> integers=new Dictionary<string, int>();
		public void SetInteger(string name, int value){ integers[name]=value; }
		public int GetInteger(string name){ return integers.GetValueOrDefault(name); }
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Writes "sound" and the clip name to the console instead of playing audio as Unity does.
		/// </summary>
		public void PlayOneShot(AudioClip clip){ Console.WriteLine("sound "+clip.name); }
	}

	public class Texture2D : Object {
		public int width, height;
		public byte[] pixels;

		public Texture2D(int width, int height){
			this.width=width;
			this.height=height;
		}
		// Decodes PNG or JPEG bytes into RGBA pixels; false when the bytes are no image.
		public bool LoadImage(byte[] data){
			try {
				ImageResult image=ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
				width=image.Width;
				height=image.Height;
				pixels=image.Data;
				return true;
			}
			catch(Exception){
				return false;
			}
		}
	}
}
