// Stand-in for the Unity engine's Instantiate: copies a hierarchy with its components' fields, as the engine's serialization does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Every instance field of a component is copied (public and private, the base classes' too), except [NonSerialized]
	/// ones and delegates. Object references into the copied hierarchy point at the copies; arrays, List&lt;T&gt; and
	/// [Serializable] classes are copied deeply; other class instances keep the value the new component's constructor gave.
	/// </summary>
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, Transform parent)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			if (src == null) return CopyAsset(original, map);

			var pairs = new List<(Component from, Component to)>();
			var created = new List<GameObject>();
			GameObject copy = CloneTree(src, map, pairs, created);
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			copy.m_Name = src.m_Name + "(Clone)";

			Transform t = copy.m_Transform, st = src.m_Transform;
			if (parent == null)
			{
				t.m_LocalPosition = st.position;
				t.m_LocalRotation = st.rotation;
				Engine.AddRoot(t, Engine.activeScene);
			}
			else
			{
				t.m_Parent = parent;
				parent.children.Add(t);
			}
			foreach (GameObject go in created)
			{
				Engine.objects.Add(go);
				foreach (Component c in go.components) Engine.RegisterComponent(c);
			}
			if (!Engine.building && copy.activeInHierarchy) Engine.ActivateTree(t);
			return original is Component oc ? map[oc] : copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs, List<GameObject> created)
		{
			var go = new GameObject(src.m_Name, true) { m_ActiveSelf = src.m_ActiveSelf, layer = src.layer, tag = src.tag };
			Transform t = go.m_Transform, st = src.m_Transform;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			map[src] = go;
			map[st] = t;
			created.Add(go);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.m_GameObject = go;
				go.components.Add(cc);
				map[c] = cc;
				pairs.Add((c, cc));
			}
			foreach (Transform child in st.children)
			{
				GameObject cg = CloneTree(child.m_GameObject, map, pairs, created);
				cg.m_Transform.m_Parent = t;
				t.children.Add(cg.m_Transform);
			}
			return go;
		}

		static Object CopyAsset(Object original, Dictionary<Object, Object> map)
		{
			Type type = original.GetType();
			var copy = (Object)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type));
			CopyFields(original, copy, map);
			copy.m_Name = original.m_Name + "(Clone)";
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
			foreach (FieldInfo f in Fields(from.GetType()))
				if (TryCopy(f.GetValue(from), map, 0, out object v)) f.SetValue(to, v);
		}

		/// <summary>Instance fields that serialization copies, below the engine's own base classes.</summary>
		static FieldInfo[] Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] found)) return found;
			var list = new List<FieldInfo>();
			// Private fields without [SerializeField] and readonly fields are copied here too,
			// unlike Unity, which copies only public or [SerializeField] fields that are not
			// readonly.
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						list.Add(f);
			return fieldCache[type] = list.ToArray();
		}

		static bool TryCopy(object value, Dictionary<Object, Object> map, int depth, out object copy)
		{
			copy = value;
			// A null field stays null in the copy, whereas Unity's serialization gives a null
			// field of a [Serializable] class type a new instance.
			if (value == null) return true;
			if (value is Object o)
			{
				if (map.TryGetValue(o, out Object mapped)) copy = mapped;
				return true;
			}
			Type type = value.GetType();
			// A struct is copied as it stands here, so Object references inside it keep pointing
			// at the originals and its [NonSerialized] fields come along, while Unity's
			// serialization goes through a [Serializable] struct's fields one by one.
			if (type.IsValueType || value is string) return true;
			if (value is Delegate || depth > 10) return false;
			if (value is Array array)
			{
				if (array.Rank != 1) return false;
				Array a = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					a.SetValue(TryCopy(array.GetValue(i), map, depth + 1, out object e) ? e : array.GetValue(i), i);
				copy = a;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(TryCopy(item, map, depth + 1, out object e) ? e : item);
				copy = list;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
			{
				object inst = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
				foreach (FieldInfo f in Fields(type))
					if (TryCopy(f.GetValue(value), map, depth + 1, out object v)) f.SetValue(inst, v);
				copy = inst;
				return true;
			}
			return false;
		}
	}
}
