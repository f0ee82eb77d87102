// Stand-in for the Unity engine: objects, their components and the scripts' base class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b){ return a is null||a.destroyed ? b is null||b.destroyed : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b){ return !(a==b); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.Instantiate(original as GameObject, position, rotation) as T;
		}
		/// <summary>
		/// A component passed here fails the cast, unlike Unity, which removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t=0){ Engine.Destroy((GameObject)obj, t); }
		public static void DontDestroyOnLoad(Object target){ Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Engine.Found(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type){ return Engine.Found(type).ToArray(); }
	}

	public class GameObject : Object {
		public string tag="Untagged";
		public bool activeSelf=true;
		internal List<Component> components=new List<Component>();

		public GameObject(string name){
			this.name=name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value){
			activeSelf=value;
			Engine.Awake(this);
		}
		public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// No Awake is sent here, unlike Unity, which sends it at once on an active object; this
		/// stub sends it on scene load, SetActive or Instantiate.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			T component=new T { gameObject=this };
			components.Add(component);
			return component;
		}
		public static GameObject Find(string name){ return Engine.objects.FirstOrDefault(g => g.activeInHierarchy&&g.name==name); }
		public static GameObject FindGameObjectWithTag(string tag){ return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag){ return Engine.objects.Where(g => g.activeInHierarchy&&g.tag==tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
		internal Component Clone(){ return (Component)MemberwiseClone(); }
	}

	// Holds the world position; moving a parent moves its children with it.
	public class Transform : Component {
		Vector3 world;
		Transform up;
		internal List<Transform> children=new List<Transform>();
		public Vector3 localScale=new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			get { return world; }
			set {
				Vector3 move=value-world;
				world=value;
				foreach(Transform child in children){
					child.position+=move;
				}
			}
		}
		public Transform parent {
			get { return up; }
			set {
				up?.children.Remove(this);
				up=value;
				value?.children.Add(this);
			}
		}
		public void Translate(Vector3 translation){ position+=translation; }
	}

	public class Behaviour : Component {
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine){ Engine.Run(this, routine); }
		public void StopAllCoroutines(){ Engine.routines.RemoveAll(r => r.owner==this); }
		internal void Send(string message, params object[] args){
			GetType().GetMethod(message, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds){ this.seconds=seconds; }
	}
}
