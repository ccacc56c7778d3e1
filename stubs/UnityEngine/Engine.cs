// Stand-in for the Unity engine's player loop: the world's objects and scenes, script messages, invokes, coroutines, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	internal sealed class SceneData
	{
		public readonly string name;
		public readonly List<Transform> roots = new List<Transform>();
		public SceneData(string name) { this.name = name; }
	}

	internal static class Engine
	{
		const double Eps = 1e-5;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> errors = new List<string>();

		internal static SceneData activeScene = new SceneData("");
		internal static SceneData keptScene = new SceneData("DontDestroyOnLoad");
		internal static string pendingLoad;
		internal static bool building;
		internal static double time;
		internal static float deltaTime;
		internal static int frameCount;
		static long invokeSeq;
		static bool dirty;

		sealed class InvokeEntry
		{
			public MonoBehaviour mb;
			public string name;
			public Handler handler;
			public double due;
			public float repeat;
			public long seq;
			public bool dead;
		}

		// ---- registry ----

		internal static void RegisterObject(GameObject go)
		{
			objects.Add(go);
			components.Add(go.m_Transform);
		}

		internal static void RegisterComponent(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Type t = mb.GetType();
				mb.m_Update = FindHandler(t, "Update", false);
				mb.m_LateUpdate = FindHandler(t, "LateUpdate", false);
				if (mb.m_Update != null || mb.m_LateUpdate != null) updaters.Add(mb);
			}
			else if (c is Collider2D col) colliders.Add(col);
			else if (c is Camera cam) cameras.Add(cam);
		}

		internal static void AddRoot(Transform t, SceneData scene)
		{
			t.m_Parent = null;
			t.m_GameObject.m_Scene = scene;
			scene.roots.Add(t);
		}

		internal static void Keep(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (!Object.Alive(go)) return;
			// For an object under a parent, its whole root hierarchy is kept here, while Unity's
			// DontDestroyOnLoad only works on root objects and warns for the others.
			Transform root = go.transform.root;
			if (root.m_GameObject.m_Scene == keptScene) return;
			root.Detach();
			AddRoot(root, keptScene);
		}

		static void Compact()
		{
			if (!dirty) return;
			dirty = false;
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.destroyed);
			updaters.RemoveAll(c => c.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			cameras.RemoveAll(c => c.destroyed);
		}

		// ---- messages ----

		internal sealed class Handler
		{
			public MethodInfo method;
			public Type param;

			/// <summary>Calls the method; a coroutine that it returns is started on the script.</summary>
			public object Call(MonoBehaviour mb, object arg)
			{
				object[] args = param == null ? null : new[] { Coerce(arg, param) };
				return method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		static readonly Dictionary<(Type, string, bool), Handler> handlers = new Dictionary<(Type, string, bool), Handler>();

		/// <summary>The method of that name on the script's class or its bases below MonoBehaviour, public or private, taking no parameter or one.</summary>
		internal static Handler FindHandler(Type type, string name, bool withArg)
		{
			if (handlers.TryGetValue((type, name, withArg), out Handler found)) return found;
			MethodInfo none = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (MemberInfo m in t.GetMember(name, MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var mi = (MethodInfo)m;
					if (mi.IsGenericMethodDefinition) continue;
					int n = mi.GetParameters().Length;
					if (n == 0 && none == null) none = mi;
					else if (n == 1 && one == null) one = mi;
				}
			}
			MethodInfo pick = withArg ? one ?? none : none ?? one;
			Handler h = pick == null ? null : new Handler { method = pick, param = pick.GetParameters().Length == 1 ? pick.GetParameters()[0].ParameterType : null };
			handlers[(type, name, withArg)] = h;
			return h;
		}

		internal static object Coerce(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)))
				return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}

		/// <summary>Runs a message handler as the engine does: an exception is logged and the game goes on.</summary>
		internal static void Call(MonoBehaviour mb, Handler h, object arg)
		{
			try
			{
				if (h.Call(mb, arg) is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (Exception e)
			{
				LogException(e, mb.GetType().Name + "." + h.method.Name);
			}
		}

		internal static void Message(MonoBehaviour mb, string name)
		{
			Handler h = FindHandler(mb.GetType(), name, false);
			if (h != null) Call(mb, h, null);
		}

		internal static void Send(GameObject go, string name, object arg, bool withArg)
		{
			if (!Object.Alive(go) || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				Handler h = FindHandler(mb.GetType(), name, withArg);
				if (h != null) Call(mb, h, arg);
			}
		}

		internal static void LogException(Exception e, string where)
		{
			var lines = new List<string>();
			foreach (string line in e.ToString().Split('\n'))
			{
				if (line.Contains("System.Reflection.") || line.Contains("UnityEngine.Engine.") || line.Contains("InvokeStub_")) break;
				lines.Add(line.TrimEnd('\r'));
			}
			string text = "Exception in " + where + ": " + string.Join("\n", lines);
			errors.Add(text);
			Console.Error.WriteLine(text);
		}

		internal static void LogError(string text)
		{
			errors.Add(text);
			Console.Error.WriteLine(text);
		}

		// ---- life cycle ----

		/// <summary>Awake (once) and then OnEnable, for a script on an active object.</summary>
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.m_GameObject.activeInHierarchy) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Message(mb, "Awake");
			}
			EnableBehaviour(mb);
		}

		internal static void EnableBehaviour(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.m_Enabled || mb.m_OnEnabled || !mb.m_GameObject.activeInHierarchy) return;
			mb.m_OnEnabled = true;
			if (!mb.m_Started && !mb.m_StartQueued)
			{
				mb.m_StartQueued = true;
				pendingStart.Add(mb);
			}
			Message(mb, "OnEnable");
		}

		internal static void DisableBehaviour(MonoBehaviour mb)
		{
			if (!mb.m_OnEnabled) return;
			mb.m_OnEnabled = false;
			Message(mb, "OnDisable");
		}

		static void WakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb) Wake(mb);
			}
		}

		/// <summary>t's object has just become active in the hierarchy: its scripts and its active children's, top down.</summary>
		internal static void ActivateTree(Transform t)
		{
			if (building || !t.m_GameObject.activeInHierarchy) return;
			WakeObject(t.m_GameObject);
			foreach (Transform child in t.children.ToArray())
				if (child.m_GameObject.m_ActiveSelf) ActivateTree(child);
		}

		/// <summary>t's object has just stopped being active in the hierarchy: OnDisable, and its coroutines stop.</summary>
		internal static void DeactivateTree(Transform t)
		{
			if (building) return;
			foreach (Component c in t.m_GameObject.components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				StopCoroutines(mb);
				DisableBehaviour(mb);
			}
			foreach (Transform child in t.children.ToArray())
				if (child.m_GameObject.m_ActiveSelf) DeactivateTree(child);
		}

		static void RunStarts()
		{
			for (bool progress = true; progress;)
			{
				progress = false;
				int n = pendingStart.Count;
				for (int i = 0; i < n; i++)
				{
					MonoBehaviour mb = pendingStart[i];
					if (mb.destroyed || mb.m_Started || !mb.isActiveAndEnabled)
					{
						mb.m_StartQueued = false;
						pendingStart[i] = null;
						continue;
					}
					pendingStart[i] = null;
					mb.m_StartQueued = false;
					mb.m_Started = true;
					progress = true;
					Message(mb, "Start");
				}
				pendingStart.RemoveAll(m => ReferenceEquals(m, null));
			}
		}

		static void RunUpdates(bool late)
		{
			int n = updaters.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = updaters[i];
				if (!mb.m_Started || !mb.m_Enabled || mb.destroyed || !mb.m_GameObject.activeInHierarchy) continue;
				Handler h = late ? mb.m_LateUpdate : mb.m_Update;
				if (h != null) Call(mb, h, null);
			}
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float repeat)
		{
			Handler h = FindHandler(mb.GetType(), name, false);
			if (h == null || h.param != null)
			{
				LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			invokes.Add(new InvokeEntry { mb = mb, name = name, handler = h, due = time + delay, repeat = repeat, seq = ++invokeSeq });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (InvokeEntry e in invokes)
				if (ReferenceEquals(e.mb, mb) && (name == null || e.name == name)) e.dead = true;
		}

		/// <summary>Due invokes in the order of their due time; a repeating one runs at most once a frame.</summary>
		static void RunInvokes()
		{
			List<InvokeEntry> due = null;
			foreach (InvokeEntry e in invokes)
				if (!e.dead && e.due <= time + Eps) (due ??= new List<InvokeEntry>()).Add(e);
			if (due == null) return;
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (InvokeEntry e in due)
			{
				if (e.dead) continue;
				if (e.mb.destroyed)
				{
					e.dead = true;
					continue;
				}
				if (e.repeat > 0f) e.due += e.repeat;
				else e.dead = true;
				Call(e.mb, e.handler, null);
			}
			invokes.RemoveAll(e => e.dead || e.mb.destroyed);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.destroyed || !mb.m_GameObject.activeInHierarchy)
			{
				LogError("Coroutine couldn't be started because the the game object '" + mb.m_GameObject.m_Name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				co.done = true;
				LogException(e, co.owner.GetType().Name + " coroutine");
				return;
			}
			if (co.done) return;
			if (!more)
			{
				co.done = true;
				foreach (Coroutine waiter in coroutines.ToArray())
					if (ReferenceEquals(waiter.waitFor, co) && !waiter.done && !waiter.owner.destroyed && waiter.owner.m_GameObject.activeInHierarchy)
						Resume(waiter);
				return;
			}
			object y = co.routine.Current;
			co.resumeFrame = frameCount + 1;
			co.resumeTime = y is WaitForSeconds w ? time + w.seconds : 0;
			co.waitFor = y as Coroutine ?? (y is IEnumerator nested ? StartCoroutine(co.owner, nested) : null);
		}

		static void RunCoroutines()
		{
			int n = coroutines.Count;
			for (int i = 0; i < n; i++)
			{
				Coroutine co = coroutines[i];
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.m_GameObject.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				if (frameCount < co.resumeFrame || time + Eps < co.resumeTime || (co.waitFor != null && !co.waitFor.done)) continue;
				Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines)
				if (ReferenceEquals(c.owner, mb)) c.done = true;
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (Object.Alive(obj)) destroys.Add((obj, time + delay));
		}

		static void RunDestroys()
		{
			while (true)
			{
				var due = destroys.FindAll(d => d.due <= time + Eps);
				if (due.Count == 0) return;
				destroys.RemoveAll(d => d.due <= time + Eps);
				foreach (var d in due) DestroyNow(d.obj);
			}
		}

		/// <summary>OnDisable and OnDestroy for scripts that had them coming, then the object is gone and equals null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj) || obj.destroying) return;
			dirty = true;
			obj.destroying = true;
			if (obj is GameObject go) DestroyObject(go);
			else if (obj is Transform t)
			{
				obj.destroying = false;
				LogError("Destroying the Transform of '" + t.name + "' is not allowed; destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && !building)
				{
					DisableBehaviour(mb);
					if (mb.m_Awoken) Message(mb, "OnDestroy");
				}
				c.m_GameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void DestroyObject(GameObject go)
		{
			var all = new List<GameObject>();
			Collect(go.m_Transform, all);
			foreach (GameObject g in all) g.destroying = true;
			if (!building)
			{
				if (go.activeInHierarchy) DeactivateTree(go.m_Transform);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour mb && mb.m_Awoken) Message(mb, "OnDestroy");
			}
			go.m_Transform.Detach();
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
		}

		static void Collect(Transform t, List<GameObject> all)
		{
			all.Add(t.m_GameObject);
			foreach (Transform child in t.children) Collect(child, all);
		}

		// ---- scenes and frames ----

		/// <summary>Destroys the active scene's objects (the kept ones stay), builds the named scene with no messages, then Awake and OnEnable for its active scripts in creation order.</summary>
		internal static bool LoadNow(string name)
		{
			if (!builders.TryGetValue(name, out Action build))
			{
				LogError("Scene '" + name + "' couldn't be loaded because it has not been registered by the host.");
				return false;
			}
			foreach (Transform root in activeScene.roots.ToArray()) DestroyNow(root.m_GameObject);
			activeScene = new SceneData(name);
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			int n = objects.Count;
			for (int i = 0; i < n; i++)
				if (!objects[i].destroyed && objects[i].activeInHierarchy) WakeObject(objects[i]);
			Compact();
			return true;
		}

		/// <summary>One frame: Start, pointer, triggers, Update (and tweens), invokes and coroutines, LateUpdate, destroys, a pending scene load.</summary>
		internal static void Step(float dt)
		{
			frameCount++;
			deltaTime = dt;
			time += dt;
			Input.BeginFrame();
			RunStarts();
			// Pointer messages come before trigger messages here, whereas Unity's frame runs
			// physics and its trigger messages before input events such as OnMouseDown.
			Physics2D.SendPointerMessages();
			Physics2D.SendTriggerMessages();
			RunUpdates(false);
			iTween.Advance(dt);
			Graphic.AdvanceFades(dt);
			RunInvokes();
			RunCoroutines();
			RunUpdates(true);
			RunDestroys();
			if (pendingLoad != null)
			{
				string next = pendingLoad;
				pendingLoad = null;
				LoadNow(next);
			}
			Input.EndFrame();
			Compact();
		}

		internal static void Reset()
		{
			foreach (Transform root in keptScene.roots.ToArray()) DestroyNow(root.m_GameObject);
			foreach (Transform root in activeScene.roots.ToArray()) DestroyNow(root.m_GameObject);
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			components.Clear();
			colliders.Clear();
			cameras.Clear();
			updaters.Clear();
			pendingStart.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			builders.Clear();
			errors.Clear();
			activeScene = new SceneData("");
			keptScene = new SceneData("DontDestroyOnLoad");
			pendingLoad = null;
			building = false;
			dirty = false;
			time = 0;
			deltaTime = 0f;
			frameCount = 0;
			Input.Reset();
			Physics2D.Reset();
			iTween.Reset();
			Graphic.ResetFades();
			EventSystem.ResetAll();
			UIPopupList.current = null;
			Localization.Reset();
			ConsoliAds.Reset();
			PlayerPrefs.Load();
		}
	}
}
