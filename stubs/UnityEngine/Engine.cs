// Stand-in for the Unity engine: the frame loop, scene loads, clones, coroutines and a plain 2D physics step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects=new List<GameObject>();
		internal static HashSet<GameObject> kept=new HashSet<GameObject>();
		internal static string pending;
		internal static int frame;
		static Dictionary<GameObject, float> doomed=new Dictionary<GameObject, float>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines=new List<(MonoBehaviour, IEnumerator, float, int)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts=new HashSet<(BoxCollider2D, BoxCollider2D)>();

		// A fresh world: no objects, no time, no keys, settings read again from their file.
		public static void Reset(){
			objects.ToList().ForEach(Kill);
			routines.Clear();
			contacts.Clear();
			Input.held.Clear();
			Input.released.Clear();
			pending=null;
			frame=0;
			PlayerPrefs.values=null;
		}

		public static void Frame(){
			if(pending!=null){
				Load();
			}
			frame++;
			for(bool any=true; any;){
				any=false;
				foreach(MonoBehaviour m in Found(typeof(MonoBehaviour)).Cast<MonoBehaviour>()){
					if(m.enabled&&!m.started){
						m.started=any=true;
						m.Send("Start");
					}
				}
			}
			Physics();
			foreach(MonoBehaviour m in Found(typeof(MonoBehaviour)).Cast<MonoBehaviour>()){
				if(m.enabled&&m.started&&m.gameObject.activeInHierarchy){
					m.Send("Update");
				}
			}
			var due=routines;
			routines=new List<(MonoBehaviour, IEnumerator, float, int)>();
			foreach(var r in due){
				if(r.owner==null){
					continue;
				}
				// Only a destroyed owner stops its coroutine here; Unity also stops coroutines
				// when the object is deactivated.
				if(r.frame==frame||Time.time<r.until-1e-4f){
					routines.Add(r);
				}
				else{
					Run(r.owner, r.routine);
				}
			}
			doomed.Where(d => d.Value<=Time.time+1e-4f).Select(d => d.Key).ToList().ForEach(Kill);
			Input.released.Clear();
		}

		static void Load(){
			objects.Where(g => g.transform.parent==null&&!kept.Contains(g)).ToList().ForEach(Kill);
			string name=pending;
			pending=null;
			SceneManager.scenes[name]();
			objects.Where(g => g.transform.parent==null).ToList().ForEach(Awake);
		}

		internal static void Awake(GameObject g){
			if(!g.activeInHierarchy){
				return;
			}
			foreach(MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()){
				if(!m.awoken){
					m.awoken=true;
					m.Send("Awake");
				}
			}
			g.transform.children.ToList().ForEach(c => Awake(c.gameObject));
		}

		internal static IEnumerable<Object> Found(Type type){
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine){
			if(routine.MoveNext()){
				routines.Add((owner, routine, Time.time+((routine.Current as WaitForSeconds)?.seconds??0), frame));
			}
		}

		internal static void Destroy(GameObject g, float delay){
			doomed[g]=Time.time+delay;
		}

		static void Kill(GameObject g){
			g.transform.children.ToList().ForEach(c => Kill(c.gameObject));
			g.destroyed=true;
			g.components.ForEach(c => c.destroyed=true);
			g.transform.parent=null;
			objects.Remove(g);
			doomed.Remove(g);
			kept.Remove(g);
		}

		// Copies the object with its components and children; references into the original lead to the copies.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation){
			var copies=new Dictionary<Object, Object>();
			GameObject g=Copy(original, null, copies);
			foreach(Component c in copies.Values.OfType<Component>()){
				foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)){
					if(f.GetValue(c) is Object o&&copies.TryGetValue(o, out Object copy)){
						f.SetValue(c, copy);
					}
				}
			}
			// The copy is always made active, unlike Unity, whose clone keeps the original's
			// active state.
			g.activeSelf=true;
			g.transform.position=position;
			g.transform.rotation=rotation;
			Awake(g);
			return g;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies){
			var g=new GameObject(original.name) { tag=original.tag, activeSelf=original.activeSelf };
			g.components.Clear();
			copies[original]=g;
			foreach(Component c in original.components){
				Component copy=c.Clone();
				copy.gameObject=g;
				g.components.Add(copy);
				copies[c]=copy;
			}
			g.transform.children=new List<Transform>();
			g.transform.parent=parent;
			original.transform.children.ForEach(c => Copy(c.gameObject, g.transform, copies));
			return g;
		}

		// Dynamic bodies fall and move by their velocity, and a solid one lands on a solid collider below it;
		// then every pair of colliders that starts to overlap is told once.
		static void Physics(){
			List<BoxCollider2D> boxes=Found(typeof(BoxCollider2D)).Cast<BoxCollider2D>().ToList();
			float dt=Time.deltaTime;
			// Only Dynamic bodies move; in Unity a Kinematic body also moves by its velocity,
			// without gravity.
			foreach(Rigidbody2D r in Found(typeof(Rigidbody2D)).Cast<Rigidbody2D>().Where(r => r.bodyType==RigidbodyType2D.Dynamic)){
				r.velocity.y-=9.81f*dt;
				Vector3 p=r.transform.position;
				float x=p.x+r.velocity.x*dt, y=p.y+r.velocity.y*dt;
				BoxCollider2D box=r.GetComponent<BoxCollider2D>();
				if(box!=null&&!box.isTrigger){
					float half=box.size.y/2;
					foreach(BoxCollider2D o in boxes){
						float top=o.transform.position.y+o.size.y/2;
						if(o!=box&&!o.isTrigger&&Math.Abs(x-o.transform.position.x)<(box.size.x+o.size.x)/2&&p.y-half>=top-1e-3f&&y-half<top){
							y=top+half;
							r.velocity.y=0;
						}
					}
				}
				r.transform.position=new Vector3(x, y, p.z);
			}
			var touching=new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for(int i=0; i<boxes.Count; i++){
				for(int j=i+1; j<boxes.Count; j++){
					BoxCollider2D a=boxes[i], b=boxes[j];
					Vector3 d=a.transform.position-b.transform.position;
					if(Math.Abs(d.x)>(a.size.x+b.size.x)/2+1e-3f||Math.Abs(d.y)>(a.size.y+b.size.y)/2+1e-3f||!touching.Add((a, b))||contacts.Contains((a, b))){
						continue;
					}
					// Any overlapping pair is told, with or without a Rigidbody2D, while Unity
					// sends these messages only when one of the pair has one.
					if(a.isTrigger||b.isTrigger){
						Tell(a, "OnTriggerEnter2D", b);
						Tell(b, "OnTriggerEnter2D", a);
					}
					else{
						Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject=b.gameObject });
						Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject=a.gameObject });
					}
				}
			}
			contacts=touching;
		}

		static void Tell(Component c, string message, object arg){
			c.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Send(message, arg));
		}
	}
}
