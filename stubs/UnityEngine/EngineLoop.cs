// Stand-in for the Unity player's scene and frame loop: scene objects and prefabs, Instantiate and
// Destroy, messages found by name, coroutines, invokes and the sphere-collider physics. It is what
// play/ drives; it draws nothing. Part of the plain engine stand-in: see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>The fixed frame step, 1/60 s.</summary>
		public const float Step = 1f / 60f;
		const float Epsilon = 1e-4f;

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<Object, float> pendingDestroys = new Dictionary<Object, float>(ReferenceEqualityComparer.Instance);
		static readonly HashSet<long> contacts = new HashSet<long>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading, unloadScene;

		class Invocation
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public float due, rate;
		}

		public static int Frame { get; private set; }
		/// <summary>The level that Application.LoadLevel asked for, once the running one has ended.</summary>
		public static string LoadedLevel { get; private set; }
		public static bool QuitRequested { get; internal set; }

		/// <summary>Empties the scene and sets the clock back to 0. Objects made next load until EndLoad.</summary>
		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			contacts.Clear();
			Frame = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			LoadedLevel = null;
			QuitRequested = false;
			unloadScene = false;
			loading = true;
			Input.Clear();
		}

		/// <summary>Ends the loading of a scene: Awake runs on every active behaviour in it.</summary>
		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject g in scene.ToArray())
				if (g.activeInHierarchy) AwakeObject(g);
		}

		/// <summary>Takes the object and its children out of the scene; it can still be instantiated.</summary>
		public static void MakePrefab(GameObject g)
		{
			g.prefab = true;
			scene.Remove(g);
			foreach (Transform child in g.transform.children) MakePrefab(child.gameObject);
		}

		public static IEnumerable<GameObject> SceneObjects() => scene.Where(g => !g.destroyed);

		internal static void Register(GameObject g) => scene.Add(g);

		internal static void Added(Component c)
		{
			if (!loading && !c.go.prefab && c is MonoBehaviour b && c.go.activeInHierarchy) Awake(b);
		}

		internal static void Activated(GameObject g)
		{
			if (loading || g.prefab) return;
			foreach (Transform t in Subtree(g.transform))
				if (t.gameObject.activeInHierarchy) AwakeObject(t.gameObject);
		}

		static void AwakeObject(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		static IEnumerable<Transform> Subtree(Transform t) => new[] { t }.Concat(t.children.ToArray().SelectMany(Subtree));

		/// <summary>Runs one frame: Starts, Updates, invokes, coroutines, physics, then due destroys.</summary>
		public static void Tick()
		{
			// Every frame here lasts exactly 1/60 s: deltaTime never varies, and time is the frame
			// count times the step, unlike Unity, whose frame time is measured.
			Frame++;
			Time.deltaTime = Step;
			Time.time = (float)(Frame * (double)Step);
			MonoBehaviour[] live = LiveBehaviours().ToArray();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "Update", null);
			RunInvokes();
			RunCoroutines();
			// Contacts are found once a frame, after Update, invokes and coroutines, whereas Unity
			// sends its physics messages in the fixed step before Update.
			RunPhysics();
			RunDestroys();
		}

		static IEnumerable<MonoBehaviour> LiveBehaviours() =>
			scene.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());

		static bool Runs(MonoBehaviour b) => !b.destroyed && !b.go.destroyed && b.enabled && b.go.activeInHierarchy;

		static bool Alive(MonoBehaviour b) => !b.destroyed && !b.go.destroyed;

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls the named message if the behaviour has it; an IEnumerator result runs as a coroutine.</summary>
		static bool Call(MonoBehaviour b, string name, object arg) => Call(b, Method(b.GetType(), name), arg);

		static bool Call(MonoBehaviour b, MethodInfo m, object arg)
		{
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(b, m.Name, e.InnerException);
			}
			return true;
		}

		static void Report(MonoBehaviour b, string message, Exception e)
		{
			string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} in {b.GetType().Name}.{message} {at}");
		}

		internal static void SendMessage(GameObject g, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				received |= Call(b, name, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {name} has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			if (Advance(c)) coroutines.Add(c);
			return c;
		}

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		static bool Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(c.owner, c.routine.GetType().Name, e);
				return false;
			}
			c.resumeFrame = Frame + 1;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (Alive(c.owner) && Frame >= c.resumeFrame && Time.time >= c.resumeAt - Epsilon && !Advance(c)) coroutines.Remove(c);
			coroutines.RemoveAll(c => !Alive(c.owner));
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string name, float time, float rate) =>
			invokes.Add(new Invocation { owner = owner, method = Method(owner.GetType(), name), due = Time.time + time, rate = rate });

		internal static void CancelInvoke(MonoBehaviour owner, string name) =>
			invokes.RemoveAll(i => i.owner == owner && i.method?.Name == name);

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				while (invokes.Contains(i) && Alive(i.owner) && Time.time >= i.due - Epsilon)
				{
					i.due += i.rate;
					if (i.owner.go.activeInHierarchy) Call(i.owner, i.method, null);
					if (i.rate <= 0) invokes.Remove(i);
				}
			}
			invokes.RemoveAll(i => !Alive(i.owner));
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasLoading = loading;
			loading = true;
			GameObject clone = CloneTree(source, map);
			loading = wasLoading;
			clone.name = source.name + "(Clone)";
			clone.transform.localPos = position;
			clone.transform.localRot = rotation.Normalized();
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			if (!loading)
				foreach (Transform t in Subtree(clone.transform))
					if (t.gameObject.activeInHierarchy) AwakeObject(t.gameObject);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name) { tag = source.tag };
			clone.active = source.active;
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.localPos = source.transform.localPos;
			clone.transform.localRot = source.transform.localRot;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childClone = CloneTree(child.gameObject, map);
				childClone.transform.parentSet(clone.transform);
			}
			return clone;
		}

		/// <summary>Copies the serialized (public, not [NonSerialized]) fields, pointing references into the clone.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
			if (from is Renderer fr) ((Renderer)to).enabled = fr.enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly)
						f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			float due = Time.time + t;
			pendingDestroys[obj] = pendingDestroys.TryGetValue(obj, out float earlier) ? Math.Min(earlier, due) : due;
		}

		internal static void LoadLevel(string name)
		{
			// Unlike Unity's Application.LoadLevel, no scene is loaded: the name is kept, and
			// RunDestroys at the end of this frame empties the current scene.
			LoadedLevel = name;
			unloadScene = true;
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> pair in pendingDestroys.ToArray())
			{
				if (Time.time < pair.Value - Epsilon) continue;
				pendingDestroys.Remove(pair.Key);
				DestroyNow(pair.Key);
			}
			if (unloadScene)
			{
				foreach (GameObject g in scene.ToArray()) DestroyNow(g);
				scene.Clear();
				coroutines.Clear();
				invokes.Clear();
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy", null);
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
			foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (b.awoken) Call(b, "OnDestroy", null);
			g.destroyed = true;
			foreach (Component part in g.components) part.destroyed = true;
			g.transform.parentSet(null);
			scene.Remove(g);
		}

		static IEnumerable<SphereCollider> LiveColliders() =>
			scene.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<SphereCollider>()).Where(c => c.enabled);

		static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

		/// <summary>Sends trigger (or collision) enter, stay and exit messages for overlapping spheres.</summary>
		static void RunPhysics()
		{
			// Only enabled sphere colliders take part, and no Rigidbody is needed for a pair to
			// get messages, which Unity requires. OnCollisionStay and OnCollisionExit are never
			// sent here, though Unity sends both.
			SphereCollider[] all = LiveColliders().ToArray();
			var now = new HashSet<long>();
			var pairs = new List<(SphereCollider, SphereCollider, bool)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					SphereCollider a = all[i], b = all[j];
					// Colliders under one root are never paired here, whereas Unity pairs a
					// parent's and a child's colliders unless they share a Rigidbody.
					if (Root(a.transform) == Root(b.transform)) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					long key = Key(a, b);
					now.Add(key);
					pairs.Add((a, b, contacts.Contains(key)));
				}
			var ended = contacts.Where(k => !now.Contains(k)).ToList();
			contacts.Clear();
			contacts.UnionWith(now);
			foreach ((SphereCollider a, SphereCollider b, bool stay) in pairs)
			{
				bool trigger = a.isTrigger || b.isTrigger;
				if (!stay && trigger) { Message(a, "OnTriggerEnter", b); Message(b, "OnTriggerEnter", a); }
				else if (!stay) { Message(a, "OnCollisionEnter", new Collision(b)); Message(b, "OnCollisionEnter", new Collision(a)); }
				else if (trigger) { Message(a, "OnTriggerStay", b); Message(b, "OnTriggerStay", a); }
			}
			foreach (long key in ended)
			{
				SphereCollider a = all.FirstOrDefault(c => c.id == (int)(key >> 32)), b = all.FirstOrDefault(c => c.id == (int)key);
				if (a != null && b != null && (a.isTrigger || b.isTrigger)) { Message(a, "OnTriggerExit", b); Message(b, "OnTriggerExit", a); }
			}
		}

		static long Key(Collider a, Collider b) => ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id);

		static void Message(Collider target, string name, object arg)
		{
			if (target.go.destroyed) return;
			foreach (MonoBehaviour b in target.go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) Call(b, name, arg);
		}

		/// <summary>The nearest sphere that the ray enters (not one it starts inside).</summary>
		internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (SphereCollider c in LiveColliders())
			{
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - c.radius * c.radius;
				if (q <= 0) continue;
				float disc = b * b - q;
				if (disc < 0) continue;
				float t = -b - Mathf.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				found = true;
				hit = new RaycastHit { point = origin + d * t, distance = t, collider = c };
			}
			return found;
		}
	}
}
