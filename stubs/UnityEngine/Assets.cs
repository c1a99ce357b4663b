// Stand-in for Unity's assets: Resources.Load reads prefabs and data assets from JSON files under
// Resources/ (next to the binaries); art and sound are blank placeholders named after their path.
// Object.Instantiate's deep clone lives here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;
#pragma warning disable SYSLIB0050 // Unity's own serialization rules are read from these flags

namespace UnityEngine {

	public class ScriptableObject : Object { }

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		/// <summary>
		/// The pivot argument is ignored in this stub; Unity's Sprite.Create stores it as the
		/// sprite's pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
		}
	}

	public class AudioClip : Object { }

	public static class Resources {
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		/// <summary>The Resources folder: RESOURCES_PATH, or Resources/ beside the binaries.</summary>
		public static string Root {
			get { return Environment.GetEnvironmentVariable("RESOURCES_PATH") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		internal static void ClearCache() { cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type type) {
			string key = type.Name + ":" + path;
			if (cache.TryGetValue(key, out Object hit) && hit) return hit;
			Object asset = LoadUncached(path, type, key);
			if (asset != null) cache[key] = asset;
			return asset;
		}

		static Object LoadUncached(string path, Type type, string key) {
			string leaf = path.Substring(path.LastIndexOf('/') + 1);
			// Sprite, Texture2D and AudioClip loads always succeed in this stub with an empty
			// placeholder named after the last path segment, even where no file exists. Unity's
			// Resources.Load returns null for a path with no asset.
			if (type == typeof(Sprite)) return new Sprite { name = leaf, texture = new Texture2D(0, 0) { name = leaf } };
			if (type == typeof(Texture2D)) return new Texture2D(0, 0) { name = leaf };
			if (type == typeof(AudioClip)) return new AudioClip { name = leaf };
			string file = Path.Combine(Root, path + ".json");
			if (!File.Exists(file)) return null;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true })) {
				JsonElement e = doc.RootElement;
				if (typeof(ScriptableObject).IsAssignableFrom(type)) {
					var so = (ScriptableObject)Activator.CreateInstance(type, true);
					so.name = leaf;
					cache[key] = so;
					Json.Fill(so, e, null);
					return so;
				}
				GameObject prefab = Prefabs.Build(e, key);
				if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
				return prefab;
			}
		}

		internal static void Cache(string key, Object o) { cache[key] = o; }

		public static void UnloadAsset(Object asset) {
			// This only drops the cache entries holding this object, so the next Load builds a new
			// one. Unity instead unloads the asset's data from memory, and it refuses GameObjects
			// and components.
			foreach (var kv in cache.Where(kv => ReferenceEquals(kv.Value, asset)).ToList()) cache.Remove(kv.Key);
		}
	}

	/// <summary>Builds prefab assets from their JSON form: name, tag, active, components, children.</summary>
	internal static class Prefabs {
		internal static GameObject Build(JsonElement e, string cacheKey) {
			var pending = new List<(Component c, JsonElement fields)>();
			GameObject root = Create(e, pending);
			Resources.Cache(cacheKey, root);
			foreach (var (c, fields) in pending) Json.Fill(c, fields, root);
			return root;
		}

		/// <summary>An object of its own, or {"prefab": path, "name", "active"}: a copy of another prefab.</summary>
		static GameObject Create(JsonElement e, List<(Component, JsonElement)> pending) {
			if (Json.Str(e, "prefab") is string nested) {
				var asset = Resources.Load<GameObject>(nested) ?? throw new InvalidDataException("Missing prefab " + nested);
				GameObject copy = Cloner.CopyAsset(asset, out _);
				if (Json.Str(e, "name") is string rename) copy.name = rename;
				if (e.TryGetProperty("active", out JsonElement on)) copy.SetActive(on.ValueKind == JsonValueKind.True);
				return copy;
			}
			var g = new GameObject(Json.Str(e, "name") ?? "GameObject", false);
			if (Json.Str(e, "tag") is string tag) g.tag = tag;
			if (e.TryGetProperty("active", out JsonElement a) && a.ValueKind == JsonValueKind.False) g.SetActive(false);
			if (e.TryGetProperty("components", out JsonElement comps)) {
				foreach (JsonProperty p in comps.EnumerateObject()) {
					Component c;
					if (p.Name == "Transform" || p.Name == "RectTransform") c = g.transform;
					else {
						Type t = Types.Find(p.Name) ?? throw new InvalidDataException("Unknown component type " + p.Name + " in prefab " + g.name);
						c = (Component)Activator.CreateInstance(t, true);
						c.Attach(g);
						g.components.Add(c);
					}
					pending.Add((c, p.Value));
				}
			}
			if (e.TryGetProperty("children", out JsonElement kids))
				foreach (JsonElement k in kids.EnumerateArray()) Create(k, pending).transform.SetParent(g.transform);
			return g;
		}
	}

	internal static class Types {
		static Dictionary<string, Type> byName;
		/// <summary>A component type by name, from the loaded assemblies and the ones beside the binaries.</summary>
		internal static Type Find(string name) {
			if (byName == null) {
				foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll")) {
					try {
						AssemblyName an = AssemblyName.GetAssemblyName(dll);
						if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == an.Name)) Assembly.Load(an);
					} catch (Exception) { }
				}
				byName = new Dictionary<string, Type>();
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
					foreach (Type t in SafeTypes(asm))
						if (typeof(Component).IsAssignableFrom(t) && !byName.ContainsKey(t.Name)) byName[t.Name] = t;
			}
			if (byName.TryGetValue(name, out Type found)) return found;
			byName = null;   // assemblies may have loaded since; look once more
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(asm)) if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}
		static IEnumerable<Type> SafeTypes(Assembly a) {
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}
	}

	/// <summary>Sets fields from JSON values, converting each by the field's type.</summary>
	internal static class Json {
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static string Str(JsonElement e, string prop) {
			return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(prop, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
		}

		internal static void Fill(object target, JsonElement fields, GameObject root) {
			foreach (JsonProperty p in fields.EnumerateObject()) {
				Type t = target.GetType();
				FieldInfo f = null; PropertyInfo pr = null;
				for (Type x = t; x != null && f == null && pr == null; x = x.BaseType) {
					f = x.GetField(p.Name, All | BindingFlags.DeclaredOnly);
					if (f == null) { pr = x.GetProperty(p.Name, All | BindingFlags.DeclaredOnly); if (pr != null && !pr.CanWrite) pr = null; }
				}
				if (f == null && pr == null) throw new InvalidDataException(t.Name + " has no field " + p.Name);
				Type ft = f != null ? f.FieldType : pr.PropertyType;
				object v = Convert(p.Value, ft, root);
				if (f != null) f.SetValue(target, v); else pr.SetValue(target, v);
			}
		}

		internal static object Convert(JsonElement v, Type t, GameObject root) {
			if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t == typeof(int)) return v.GetInt32();
			if (t == typeof(long)) return v.GetInt64();
			if (t == typeof(float)) return v.GetSingle();
			if (t == typeof(double)) return v.GetDouble();
			if (t == typeof(bool)) return v.GetBoolean();
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
			if (t == typeof(Vector2)) { float[] a = Floats(v); return new Vector2(a[0], a[1]); }
			if (t == typeof(Vector3)) { float[] a = Floats(v); return new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0); }
			if (t == typeof(Color)) { float[] a = Floats(v); return new Color(a[0], a[1], a[2], a.Length > 3 ? a[3] : 1); }
			if (t == typeof(Quaternion)) { float[] a = Floats(v); return Quaternion.Euler(a[0], a[1], a[2]); }
			if (t == typeof(UnityEvent)) return Event(v, root);
			if (typeof(Object).IsAssignableFrom(t)) return Reference(v.GetString(), t, root);
			if (t.IsArray) {
				Type et = t.GetElementType();
				var items = v.EnumerateArray().Select(x => Convert(x, et, root)).ToList();
				Array arr = Array.CreateInstance(et, items.Count);
				for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
				return arr;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement x in v.EnumerateArray()) list.Add(Convert(x, t.GetGenericArguments()[0], root));
				return list;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) {
				var dict = (IDictionary)Activator.CreateInstance(t);
				Type[] ga = t.GetGenericArguments();
				foreach (JsonProperty p in v.EnumerateObject()) dict[p.Name] = Convert(p.Value, ga[1], root);
				return dict;
			}
			if (t == typeof(object)) return Loose(v, root);
			object o = Activator.CreateInstance(t, true);
			Fill(o, v, root);
			return o;
		}

		static float[] Floats(JsonElement v) { return v.EnumerateArray().Select(x => x.GetSingle()).ToArray(); }

		/// <summary>"prefab:P", "asset:P", "sprite:P", "audio:P", "child:a/b" (in the same prefab) or "child:" (its root).</summary>
		static Object Reference(string s, Type t, GameObject root) {
			int colon = s.IndexOf(':');
			string kind = colon < 0 ? "" : s.Substring(0, colon), path = s.Substring(colon + 1);
			switch (kind) {
			case "prefab":
				Object p = Resources.Load(path, typeof(GameObject)) ?? throw new InvalidDataException("Missing prefab " + path);
				return t == typeof(GameObject) || t == typeof(Object) ? p : ((GameObject)p).GetComponent(t);
			case "asset":
			case "sprite":
			case "audio":
				return Resources.Load(path, t == typeof(Object) ? typeof(Sprite) : t) ?? throw new InvalidDataException("Missing asset " + path);
			case "child":
				Transform tr = path.Length == 0 ? root.transform : root.transform.Find(path);
				if (tr == null) throw new InvalidDataException("No child " + path + " in prefab " + root.name);
				if (t == typeof(GameObject) || t == typeof(Object)) return tr.gameObject;
				return tr.gameObject.GetComponent(t) ?? throw new InvalidDataException(path + " has no " + t.Name);
			}
			throw new InvalidDataException("Bad reference '" + s + "'");
		}

		static object Loose(JsonElement v, GameObject root) {
			switch (v.ValueKind) {
			case JsonValueKind.Number: return v.TryGetInt32(out int i) ? (object)i : v.GetSingle();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			case JsonValueKind.String:
				string s = v.GetString();
				return s.StartsWith("child:") ? Reference(s, typeof(GameObject), root) : s;
			}
			return null;
		}

		/// <summary>[{"target": "child:a" or "find:Name", "call": "Type.Method", "arg": value}]</summary>
		static UnityEvent Event(JsonElement v, GameObject root) {
			var e = new UnityEvent();
			foreach (JsonElement c in v.EnumerateArray()) {
				string target = Str(c, "target") ?? "child:", call = Str(c, "call");
				int dot = call.LastIndexOf('.');
				var pc = new UnityEvent.PersistentCall { typeName = call.Substring(0, dot), methodName = call.Substring(dot + 1) };
				if (target.StartsWith("find:")) pc.findName = target.Substring(5);
				else pc.target = Reference(target, typeof(GameObject), root);
				if (c.TryGetProperty("arg", out JsonElement a)) { pc.hasArg = true; pc.arg = Loose(a, root); }
				e.calls.Add(pc);
			}
			return e;
		}
	}

	/// <summary>Object.Instantiate's deep clone: the tree, its components and their serialized fields,
	/// with references into the tree pointed at the copies.</summary>
	internal static class Cloner {
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static GameObject Clone(GameObject src) { return Clone(src, out _); }

		/// <summary>A copy in the scene, named Name(Clone) unless a name is given; Awake runs on its active objects.</summary>
		internal static GameObject Clone(GameObject src, out Dictionary<Object, Object> map, string name = null) {
			GameObject copy = CopyAsset(src, out map);
			copy.name = name ?? src.name + "(Clone)";
			Host.roots.Add(copy);
			Host.SetInScene(copy, true);
			Host.Activate(copy);
			return copy;
		}

		/// <summary>A copy outside the scene, as a prefab nested in another prefab is.</summary>
		internal static GameObject CopyAsset(GameObject src, out Dictionary<Object, Object> map) {
			map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = Copy(src, map, pairs);
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			return copy;
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			var g = new GameObject(src.name, false) { tag = src.tag };
			if (!src.activeSelf) g.SetActive(false);
			var st = (RectTransform)src.transform; var dt = (RectTransform)g.transform;
			dt.localPosition = st.localPosition; dt.localScale = st.localScale; dt.localRotation = st.localRotation; dt.sizeDelta = st.sizeDelta;
			map[src] = g; map[st] = dt;
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.Attach(g);
				g.components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in src.transform.children.ToList())
				if (!child.destroyed) Copy(child.gameObject, map, pairs).transform.SetParent(dt);
			return g;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
					if (Serialized(f)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		/// <summary>Engine types copy every field not marked NonSerialized; scripts copy what Unity serializes.</summary>
		static bool Serialized(FieldInfo f) {
			if (f.IsNotSerialized || f.IsLiteral || f.IsStatic) return false;
			if (f.DeclaringType.Assembly == engine) return true;
			if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) return false;
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			// A custom [Serializable] struct is not copied here, so a clone keeps that field at
			// its default. Unity serializes such structs, and Instantiate copies their values.
			if (t.IsValueType) return t.Assembly == engine;
			if (t.IsArray) return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t == typeof(UnityEvent)) return true;
			return t.IsClass && t.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is UnityEvent e) return e.CloneWith(x => Remap(x, map));
			if (v is Array a) {
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType) {
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(Remap(x, map));
				return n;
			}
			// An instance of a [Serializable] class is handed over as the same object, so the
			// original and the copy share it. Unity's Instantiate gives the copy its own instance
			// with the same values.
			return v;
		}
	}
}
