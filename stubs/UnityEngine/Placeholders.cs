// Stand-in for the Unity engine (UnityEngine): placeholders for scene and prefab content, which is not in the repo.
// An object made in place of that content (a scene root's serialized fields, Resources.Load, AssetBundle.LoadAsset, and their
// clones) is a placeholder: each null serialized or public field of a GameObject or Component type gets a child placeholder
// named after the field, holding that component (at most 6 levels deep; a kind already on the path is not made again), and a
// child or component asked of a placeholder by Find/GetComponent is made on the spot. Beside that:
// - Layout: each placeholder child that gets a 2D collider, and each clone of a placeholder made without a position, gets a
//   world spot of its own (a grid 2 units apart), as laid-out content would; their colliders don't overlap, so a tap on one
//   reaches that one. Other placeholder children stay at their parent's origin, as a new GameObject does.
// - Kind: a child made for a field holds the game's MonoBehaviour whose class is named like the field (case-insensitive),
//   when one exists and fits the field's type (as scene roots hold the one named like the scene): a GameObject field
//   networkDialog holds a NetworkDialog, and GetComponent<CommonDialog>() on it returns that subclass.
// - Arrays: a serialized array is never null: a null or empty array of assets gets 64 blank elements, one of GameObjects or
//   Components 12 placeholder children named after the field and index (spriteSets0, …), within the same depth limit
//   (asset arrays are filled at the limit too: they make no children); null elements of an array the code sized are filled the same way. Arrays of values keep what the code gives.
//   Where the code depends on the prefab's length, 001_pot/prefab-arrays.txt gives it ("Type field length"), for lists too.
// - Lists: a serialized List of assets, GameObjects or Components is filled like an array (a dialog's `buttons`, the
//   speed button's sprites); Lists of anything else, a List the game's own code Adds to (its runtime list of spawned units, projectiles: left empty in
//   the scene) and one its code never reads, keep what the code gives.
// - Scene content: GameObject.Find of a name no active object holds and no scene is called is made under the root of the
//   scene on show (World.SceneObject): the tutorial overlays find that scene's "Background".
// - Sprites: a placeholder's SpriteRenderer holds a blank sprite, as the scene's held its art.
// - Sub-assets: AssetBundle.LoadAll gives 64 blank assets of the type asked (a unit's sprite sheet).
// - Ids: a placeholder in such a collection whose component has the game's int `Id` (Control) gets its index + 1, as the
//   game numbers its buttons (CommonDialog.eResult button01 = 1 … button04 = 4; ShortcutBar sets buttons[i].Id = i + 1);
//   a button in a field (or an element: field and index) gets the id control-ids.txt (shipped with the game) gives it
//   (the line names the field's type, or the object holding the field).
// - Hit areas: the first 2D collider field of an object without a collider is that object's own collider, not a child;
//   a box collider field the code switches on to test a point on it itself is an area of the screen, switched off: the
//   first one of an object covers the whole screen (a battle map's card area: a card dropped on any point of the map is
//   tested on its cell), a later one (the cancel area over the hand) is a child with a spot of its own.
// - Marks: a renderer field the code switches on itself (x.enabled = true) and reads back (x.enabled) starts switched off, as
//   the prefab kept it until the code shows it: a box card's selection number, whose being on means "selected".
// - Subclasses: a component made on the spot for a base type (GetComponent<BaseCharaPrefab>) gives way to a subclass asked
//   later on the same object (GetComponent<EnemyCharaPrefab>): the subclass takes its fields and place, and references to
//   it in the object's tree and in the scenes point at the subclass. The prefab held that subclass from the start.
//   So does an array the code casts its elements to a subclass of (foreach (TextButton b in buttons) over a Control[]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
	static class Placeholders
	{
		const int MaxDepth = 6;

		// The type AddComponent makes for a type asked for by a field or GetComponent.
		internal static Type Concrete(Type t)
		{
			if (t == typeof(Collider2D)) return typeof(BoxCollider2D);
			if (t == typeof(Renderer)) return typeof(SpriteRenderer);
			if (t == typeof(Transform) || t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t)) return null;
			return t;
		}

		// The game's MonoBehaviour whose class is named like a field (exact case first, else the only one in any case).
		static Dictionary<string, List<Type>> behaviours;
		static Type Named(string field)
		{
			if (behaviours == null)
			{
				behaviours = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);
				Assembly game = null;
				try { game = Assembly.Load("pot"); } catch (Exception) { }
				if (game != null)
					foreach (Type t in game.GetTypes())
						if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
						{
							if (!behaviours.TryGetValue(t.Name, out List<Type> list)) behaviours[t.Name] = list = new List<Type>();
							list.Add(t);
						}
			}
			if (!behaviours.TryGetValue(field, out List<Type> found)) return null;
			return found.Find(t => t.Name == field) ?? (found.Count == 1 ? found[0] : null);
		}

		// A serialized array is never null in Unity: a null or empty array of assets or objects gets elements (enough for the
		// indices the game reads: digits and signs, sprite sheets up to 41), and each null element a blank asset or a
		// placeholder child named after the field and its index.
		const int AssetElements = 64, ObjectElements = 12;
		static void FillArray(Component c, FieldInfo f, HashSet<Type> path, HashSet<Type> rootKinds, bool deep)
		{
			bool isList = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>);
			Type e = isList ? f.FieldType.GetGenericArguments()[0] : f.FieldType.GetElementType();
			bool isGo = e == typeof(GameObject), isComp = typeof(Component).IsAssignableFrom(e);
			if (!typeof(Object).IsAssignableFrom(e) || (!isList && f.FieldType.GetArrayRank() != 1) || (deep && (isGo || isComp))) return;
			if (isComp && e != typeof(Transform) && (path.Contains(e) || Concrete(e) == null || KindOf(e, rootKinds))) return;
			if (isList && AddedByCode(f)) return;
			if (!(f.GetValue(c) is IList a) || a.Count == 0)
			{
				if (!isList) a = Array.CreateInstance(e, isGo || isComp ? Length(c.GetType(), f.Name) : AssetElements);
				else for (a = (IList)Activator.CreateInstance(f.FieldType); a.Count < (isGo || isComp ? Length(c.GetType(), f.Name) : AssetElements); ) a.Add(null);
				f.SetValue(c, a);
			}
			for (int i = 0; i < a.Count; i++)
			{
				if (a[i] is Object o && o) continue;
				object v;
				if (!isGo && !isComp) v = Assets.Blank(e, f.Name + i);
				else
				{
					Transform child = c.gameObject.transform.FindPath(new[] { f.Name + i }, 0, false);
					GameObject cg = child != null ? child.gameObject : MakeChild(c.gameObject, f.Name + i);
					v = isGo ? cg : e == typeof(Transform) ? cg.transform : (object)cg.GetComponent(CastTo(f) ?? e);
					foreach (Component pc in cg.components)
						if (pc.GetType().GetField("Id") is FieldInfo id && id.FieldType == typeof(int) && (int)id.GetValue(pc) == 0)
							id.SetValue(pc, ControlIds.TryGetValue(c.GetType().Name + " " + f.Name + i, out int given) ? given : i + 1);
				}
				if (v == null) return;
				a[i] = v;
			}
		}

		// prefab-arrays.txt shipped with the game: "Type field length", the length the prefab gives an array of objects where
		// the code depends on it (AchievementDialog's three achievement texts); other arrays get ObjectElements.
		static Dictionary<string, int> lengths;
		static int Length(Type type, string field)
		{
			if (lengths == null)
			{
				lengths = new Dictionary<string, int>();
				string file = System.IO.Path.Combine(EngineHost.GameDir, "prefab-arrays.txt");
				if (System.IO.File.Exists(file))
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length == 3 && !parts[0].StartsWith("#") && int.TryParse(parts[2], out int n)) lengths[parts[0] + " " + parts[1]] = n;
					}
			}
			for (Type t = type; t != null; t = t.BaseType) if (lengths.TryGetValue(t.Name + " " + field, out int n)) return n;
			return ObjectElements;
		}

		// The List fields the game's code calls Add/Insert on (read from its methods' IL: a List field loaded, then Add called),
		// and those it never loads; and the fields it sets to null.
		static HashSet<(Type, string)> added, loaded, switchedOn, tested, cleared, shown, read;
		// The subclass the code casts an array's elements to (an element loaded, then castclass).
		static Dictionary<(Type, string), Type> castTo;
		static Type CastTo(FieldInfo f) { Scan(f.DeclaringType.Assembly); return castTo.TryGetValue((f.DeclaringType, f.Name), out Type t) ? t : null; }
		static bool ClearedByCode(FieldInfo f) { Scan(f.DeclaringType.Assembly); return cleared.Contains((f.DeclaringType, f.Name)); }
		static bool AddedByCode(FieldInfo f)
		{
			Scan(f.DeclaringType.Assembly);
			return added.Contains((f.DeclaringType, f.Name)) || !loaded.Contains((f.DeclaringType, f.Name));
		}

		// A renderer field the code switches on itself and asks whether it is on is a mark the prefab keeps off until the code
		// shows it (a card's selection number, read back as "selected"; an arrow, an afterimage).
		static bool ShownByCode(FieldInfo f)
		{
			Scan(f.DeclaringType.Assembly);
			return shown.Contains((f.DeclaringType, f.Name)) && read.Contains((f.DeclaringType, f.Name));
		}

		// A 2D collider field the code switches on itself to test a point on it (area.enabled = true; area.OverlapPoint(p))
		// stands for an area of the screen laid out in the scene, kept switched off there (a battle map's card and cancel areas).
		static bool ScreenArea(FieldInfo f)
		{
			Scan(f.DeclaringType.Assembly);
			return switchedOn.Contains((f.DeclaringType, f.Name)) && tested.Contains((f.DeclaringType, f.Name));
		}

		static void Scan(Assembly game)
		{
			if (added == null)
			{
				added = new HashSet<(Type, string)>(); loaded = new HashSet<(Type, string)>(); cleared = new HashSet<(Type, string)>();
				switchedOn = new HashSet<(Type, string)>(); tested = new HashSet<(Type, string)>(); castTo = new Dictionary<(Type, string), Type>();
				shown = new HashSet<(Type, string)>(); read = new HashSet<(Type, string)>();
				var ops = new Dictionary<short, OpCode>();
				foreach (FieldInfo o in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)) { OpCode op = (OpCode)o.GetValue(null); ops[op.Value] = op; }
				foreach (Type t in game.GetTypes())
					foreach (MethodBase m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Concat<MethodBase>(t.GetConstructors(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
					{
						byte[] il = m.GetMethodBody()?.GetILAsByteArray();
						FieldInfo last = null, collider = null, array = null, renderer = null;
						OpCode prev = OpCodes.Nop, prev2 = OpCodes.Nop;
						for (int i = 0; il != null && i < il.Length; )
						{
							short v = il[i] == 0xFE && i + 1 < il.Length ? (short)(0xFE00 | il[i + 1]) : il[i];
							if (!ops.TryGetValue(v, out OpCode op)) break;
							i += op.Size;
							int token = i + 4 <= il.Length ? BitConverter.ToInt32(il, i) : 0;
							try
							{
								if (op == OpCodes.Stfld && prev == OpCodes.Ldnull && !m.IsConstructor && m.Module.ResolveField(token) is FieldInfo sf) cleared.Add((sf.DeclaringType, sf.Name));
								if (op == OpCodes.Ldfld && m.Module.ResolveField(token) is FieldInfo lf && lf.FieldType.IsGenericType && lf.FieldType.GetGenericTypeDefinition() == typeof(List<>)) loaded.Add((lf.DeclaringType, (last = lf).Name));
								else if (op == OpCodes.Ldfld && m.Module.ResolveField(token) is FieldInfo cf && typeof(Collider2D).IsAssignableFrom(cf.FieldType)) collider = cf;
								else if (op == OpCodes.Ldfld && m.Module.ResolveField(token) is FieldInfo af && af.FieldType.IsArray && typeof(Component).IsAssignableFrom(af.FieldType.GetElementType())) array = af;
								else if (op == OpCodes.Castclass && prev == OpCodes.Ldelem_Ref && array != null && m.Module.ResolveType(token) is Type ct && ct.IsSubclassOf(array.FieldType.GetElementType()))
									castTo[(array.DeclaringType, array.Name)] = ct;
								else if (op == OpCodes.Ldfld && m.Module.ResolveField(token) is FieldInfo rf && typeof(Renderer).IsAssignableFrom(rf.FieldType)) renderer = rf;
								else if ((op == OpCodes.Callvirt || op == OpCodes.Call) && m.Module.ResolveMethod(token) is MethodBase cm)
								{
									if (last != null && (cm.Name == "Add" || cm.Name == "Insert") && cm.DeclaringType == last.FieldType) added.Add((last.DeclaringType, last.Name));
									if (collider != null && cm.Name == "set_enabled" && prev == OpCodes.Ldc_I4_1) switchedOn.Add((collider.DeclaringType, collider.Name));
									if (collider != null && cm.Name == "OverlapPoint") tested.Add((collider.DeclaringType, collider.Name));
									if (renderer != null && cm.Name == "set_enabled" && prev == OpCodes.Ldc_I4_1 && prev2 == OpCodes.Ldfld) shown.Add((renderer.DeclaringType, renderer.Name));
									if (renderer != null && cm.Name == "get_enabled" && prev == OpCodes.Ldfld) read.Add((renderer.DeclaringType, renderer.Name));
								}
							}
							catch (Exception) { }
							prev2 = prev; prev = op;
							i += op.OperandType switch
							{
								OperandType.InlineNone => 0, OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
								OperandType.InlineVar => 2, OperandType.InlineI8 or OperandType.InlineR => 8,
								OperandType.InlineSwitch => 4 + 4 * token, _ => 4,
							};
						}
					}
			}
		}

		internal static void GiveWay(Component made, Component sub)
		{
			for (Type t = made.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(sub, f.GetValue(made));
			List<Component> list = made.gameObject.components;
			list.Remove(sub);
			list[list.IndexOf(made)] = sub;
			made.destroyed = true;
			Transform top = made.transform;
			while (top.parentT != null) top = top.parentT;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [made] = sub };
			// The object's tree and the other roots: the code that made it may hold it already (a dialog shown, then asked for
			// its subclass: ui_gameClear_result's common_dialog and its ui_result_Info).
			foreach (GameObject root in World.roots.ToArray().Append(top.gameObject).Distinct())
				if (root != null) foreach (Component c in World.ComponentsInTree(root, true)) if (!(c is Transform)) Cloner.Remap(c, map);
		}

		static bool KindOf(Type t, HashSet<Type> kinds)
		{
			for (; t != null; t = t.BaseType) if (kinds.Contains(t)) return true;
			return false;
		}

		// Nesting the code walks but a field does not show comes from prefab-paths.txt shipped with the game, "Type field
		// path": a room plate's okButton sits in its joinedPlate (the tap handler goes up two parents to the plate).
		static Dictionary<string, string[]> nesting;
		static string[] Nesting(Type type, string field)
		{
			if (nesting == null)
			{
				nesting = new Dictionary<string, string[]>();
				string file = System.IO.Path.Combine(EngineHost.GameDir, "prefab-paths.txt");
				if (System.IO.File.Exists(file))
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length == 3 && !parts[0].StartsWith("#")) nesting[parts[0] + " " + parts[1]] = parts[2].Split('/');
					}
			}
			return nesting.TryGetValue(type.Name + " " + field, out string[] at) ? at : new[] { field };
		}

		internal static GameObject MakeChild(GameObject parent, string name)
		{
			GameObject g = new GameObject(name);
			g.placeholder = true;
			g.transform.SetParentRaw(parent.transform);
			return g;
		}

		// Each placeholder child given a 2D collider and each clone of a placeholder gets a world spot of its own, 2 units
		// apart on a grid, as laid-out content would: colliders don't overlap, so a tap on one reaches that one. Other
		// placeholder children stay at their parent's origin, as a new object does (a map layer under its camera).
		internal static int spots;
		internal static void Place(Transform t)
		{
			int n = ++spots;
			t.position = new Vector3(2f * (n % 32), -2f * (n / 32), t.position.z);
		}

		static Dictionary<string, int> controlIds;
		static Dictionary<string, int> ControlIds
		{
			get
			{
				if (controlIds != null) return controlIds;
				controlIds = new Dictionary<string, int>();
				string file = System.IO.Path.Combine(EngineHost.GameDir, "control-ids.txt");
				if (System.IO.File.Exists(file))
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length == 3 && !parts[0].StartsWith("#")) controlIds[parts[0] + " " + parts[1]] = int.Parse(parts[2]);
					}
				return controlIds;
			}
		}

		// Each null serialized field of a GameObject or Component type gets a child named after the field.
		internal static void Fill(Component c)
		{
			GameObject g = c.gameObject;
			// A sprite renderer in the scene shows its art: here a blank sprite (ui_summon reads its frame's sprite size).
			if (c is SpriteRenderer sr && sr.sprite == null) sr.sprite = (Sprite)Assets.Blank(typeof(Sprite), g.name);
			int depth = 0;
			// Depth counts within the prefab instance the component sits in (an instance's content is its prefab's).
			for (Transform t = g.transform; !t.gameObject.instanceRoot && t.parentT != null && t.parentT.gameObject.placeholder; t = t.parentT) depth++;
			// At the depth limit only arrays of assets are still filled: blank assets make no children.
			bool deep = depth >= MaxDepth;
			HashSet<Type> path = new HashSet<Type>();
			Transform top = g.transform;
			for (Transform t = g.transform; t != null; t = t.parentT)
			{
				foreach (Component pc in t.gameObject.components) path.Add(pc.GetType());
				top = t;
			}
			// Under a scene's root, the kinds of its controller (its game base classes too): a field of such a kind points
			// at the root's controller when that is of the field's type, else at another scene's controller, never at
			// content inside this scene.
			HashSet<Type> rootKinds = new HashSet<Type>();
			if (World.IsSceneRoot(top.gameObject))
				foreach (Component rc in top.gameObject.components)
					for (Type b = rc.GetType(); b != null && b.Assembly != typeof(Object).Assembly; b = b.BaseType) rootKinds.Add(b);
			bool screenTaken = false;
			foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				if (ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))) { FillArray(c, f, path, rootKinds, deep); continue; }
				if (deep) continue;
				bool isGo = ft == typeof(GameObject);
				if (!isGo && !typeof(Component).IsAssignableFrom(ft)) continue;
				if (f.GetValue(c) is Object existing && existing) continue;
				// A public field the code itself empties is a slot for what it opens at run time (ui_root.webviewObj): left empty.
				if (!f.IsDefined(typeof(SerializeFieldAttribute), true) && ClearedByCode(f)) continue;
				// A kind already on the path is left null, unless this object holds one: that one is meant (a MapCamera's camera).
				Component own = !isGo && ft != typeof(Transform) && path.Contains(ft) ? g.components.Find(x => x != c && !x.destroyed && ft.IsInstanceOfType(x)) : null;
				if (own != null) { f.SetValue(c, own); continue; }
				if (!isGo && KindOf(ft, rootKinds))
				{
					// The scene's own controller, when it is of the field's type (a menu's items point back at their menu,
					// the summon reveal's animation at its scene).
					foreach (Component rc in top.gameObject.components) if (ft.IsInstanceOfType(rc)) { f.SetValue(c, rc); break; }
					continue;
				}
				// A renderer holds no content of its own, so one on the path is no loop: a card's art under a panel that draws.
				if (!isGo && ft != typeof(Transform) && ((path.Contains(ft) && !typeof(Renderer).IsAssignableFrom(ft)) || Concrete(ft) == null)) continue;
				// An area of the screen: a child switched off; the first covers the whole screen for the code's own test (the
				// scene lays it over the part of the screen it stands for), a later one keeps a spot of its own.
				if (ft == typeof(BoxCollider2D) && ScreenArea(f))
				{
					BoxCollider2D area = (BoxCollider2D)MakeChild(g, f.Name).AddComponent(ft);
					if (!screenTaken) area.size = new Vector2(1e6f, 1e6f);
					area.enabled = false;
					screenTaken = true;
					f.SetValue(c, area);
					continue;
				}
				// A 2D collider field is the object's own hit area (the code sizes it around its own content and asks the
				// object's collider2D for it, a hit on it for the object's components): the first one sits on the object itself.
				if (typeof(Collider2D).IsAssignableFrom(ft) && g.transform.FindPath(new[] { f.Name }, 0, false) == null
					&& !g.components.Exists(x => !x.destroyed && x is Collider2D)) { f.SetValue(c, g.AddComponent(ft)); continue; }
				string[] at = Nesting(c.GetType(), f.Name);
				Transform child = g.transform.FindPath(at, 0, false);
				GameObject cg = child != null ? child.gameObject : g.transform.FindPath(at, 0, true).gameObject;
				Type named = Named(f.Name);
				if (named != null && (isGo || ft.IsAssignableFrom(named)) && !path.Contains(named) && cg.GetComponent(named) == null)
					cg.AddComponent(named);
				object value = isGo ? cg : ft == typeof(Transform) ? cg.transform : (object)cg.GetComponent(ft);
				f.SetValue(c, value);
				if (value is Renderer mark && ShownByCode(f)) mark.enabled = false;
				// The id the prefab gives a button the code tells apart by id (control-ids.txt: the Title's buttons), or,
				// where one type holds buttons of several ids, the object holding it (named after its own field).
				if (value is Component vb && (ControlIds.TryGetValue(c.GetType().Name + " " + f.Name, out int cid) || ControlIds.TryGetValue(g.name + " " + f.Name, out cid))
					&& vb.GetType().GetField("Id") is FieldInfo idf && idf.FieldType == typeof(int))
					idf.SetValue(vb, cid);
			}
			if (deep) return;
			// A GameObject the code keeps in an unserialized field and looks up itself stands in the prefab as a child
			// named like the field: the child is made, the field is left to the code.
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.FieldType == typeof(GameObject) && !f.IsDefined(typeof(SerializeFieldAttribute), true) && f.GetValue(c) == null
						&& g.transform.FindPath(new[] { f.Name }, 0, false) == null)
						MakeChild(g, f.Name);
		}
	}
}
