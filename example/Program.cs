/*
 * Reads standard input line by line until it ends, skipping blank lines and lines starting with #.
 * A set line is accepted only before the level loads; after that it reaches Run and fails as an
 * unknown command. The first line that is not a set first loads the level and is then run itself.
 * Any exception is printed as a bad line and reading continues. Parse turns text into typed values
 * for set, send and move, and Text formats values for show and for returned results.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The console host, playing the engine player's part: `set` lines set Constants' static fields, the
/// first other line loads the level, then each line is one host event (README.md lists them).
/// </summary>
public static class Program
{
	/// <summary>
	/// NonPublic lets send reach private message methods on the scripts; static methods are not
	/// searched.
	/// </summary>
	const BindingFlags MEMBERS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public static void Main()
	{
		bool loaded = false;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			// Dropping empty entries tolerates repeated spaces; words[0] always exists because the
			// trimmed line is not empty.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words[0] == "set" && !loaded)
				{
					FieldInfo field = typeof(Constants).GetField(words[1]);
					// The value must be one word, such as 0,40,0 for a Quaternion field, since
					// only words[2] is parsed. A missing word throws IndexOutOfRangeException,
					// which is reported like any other bad line.
					if (field == null || !field.IsStatic || field.IsLiteral)
						throw new ArgumentException("Constants has no static field " + words[1] + " to set");
					field.SetValue(null, Parse(words[2], field.FieldType));
					continue;
				}
				if (!loaded)
				{
					loaded = true;
					// Loading before Run lets this same line act on the newly built scene.
					LevelScene.Load();
				}
				Run(words, line);
			}
			catch (Exception e)
			{
				// Reflection calls wrap a script's exception in TargetInvocationException, so the
				// inner message is the useful one.
				Console.WriteLine("bad line '" + line + "': " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Run(string[] words, string line)
	{
		switch (words[0])
		{
			case "wait":
				Engine.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "send":
				// Splits the raw line again into at most four parts so the argument keeps its
				// inner spaces: "send Hud setMissionDetailText Escape tonight" gives "Escape
				// tonight".
				string[] parts = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
				Send(Find(words[1]), words[2], parts.Length > 3 ? parts[3] : null);
				break;
			case "enter":
			case "exit":
				// The second object defaults to Player, so "enter LaserFence" delivers
				// OnTriggerEnter to the player with the LaserFence collider.
				Touch(Find(words[1]), Find(words.Length > 2 ? words[2] : "Player"), words[0] == "enter");
				break;
			case "move":
				// Joins the remaining words with commas, so "move Enemy1 1 0 0" and "move Enemy1
				// 1,0,0" both give (1, 0, 0).
				Find(words[1]).transform.position = (Vector3)Parse(string.Join(",", words.Skip(2)), typeof(Vector3));
				break;
			case "activate":
			case "deactivate":
				Find(words[1]).SetActive(words[0] == "activate");
				break;
			case "show":
				Show(words[1]);
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
	}

	static GameObject Find(string name)
	{
		// An unknown name becomes an ArgumentException, which Main reports as a bad line.
		return GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
	}

	// ARG, the rest of the line, becomes the method's parameter type. A method of several parameters
	// is another script's call: one word each (the last takes the rest), and what it returns is printed.
	static void Send(GameObject target, string method, string arg)
	{
		// Takes the first MonoBehaviour that has the method, public or private. A name overloaded
		// within one class makes GetMethod throw AmbiguousMatchException.
		MonoBehaviour receiver = target.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, MEMBERS) != null);
		MethodInfo call = receiver?.GetType().GetMethod(method, MEMBERS);
		// With no receiver found the method counts as parameterless, so SendMessage runs and logs
		// that nothing received it.
		ParameterInfo[] parameters = call == null ? new ParameterInfo[0] : call.GetParameters();
		if (parameters.Length < 2)
		{
			// SendMessage reaches every component that has the method, but the argument is parsed
			// only for the first match's parameter type: "send Hud onCashPicked 50" passes the int
			// 50. The argument is dropped when that method takes no parameters.
			target.SendMessage(method, arg == null || parameters.Length == 0 ? null : Parse(arg, parameters[0].ParameterType));
			return;
		}
		// The last piece keeps the rest of the line: a method taking (int, string) given "3 hello
		// world" receives 3 and "hello world". Too few words, or none, throws, and the line is
		// reported as bad.
		string[] args = arg.Split(' ', parameters.Length, StringSplitOptions.RemoveEmptyEntries);
		object result = call.Invoke(receiver, parameters.Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
		if (result != null)
			Console.WriteLine("returned " + Text(result));
	}

	static void Touch(GameObject trigger, GameObject by, bool enter)
	{
		if (!trigger.activeInHierarchy || !by.activeInHierarchy)
		{
			// Names the trigger if it is the inactive one, and otherwise the toucher.
			Console.WriteLine((trigger.activeInHierarchy ? by : trigger).name + " is inactive and cannot be touched");
			return;
		}
		if (trigger.collider == null)
			throw new ArgumentException(trigger.name + " has no collider");
		by.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", trigger.collider);
	}

	/// <summary>
	/// Vector3 text is x,y,z in invariant culture, and extra numbers are ignored. A Quaternion is
	/// read as Euler degrees, so 0,90,0 turns 90 about y. Enum names match in any case, and
	/// anything else goes through Convert.ChangeType, so "true" becomes a bool.
	/// </summary>
	static object Parse(string text, Type type)
	{
		if (type == typeof(Vector3))
		{
			float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		if (type == typeof(Quaternion))
			return Quaternion.Euler((Vector3)Parse(text, typeof(Vector3)));
		return type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	// The object's state and the public fields and properties of its components.
	static void Show(string name)
	{
		// The name Constants is reserved for listing its public static fields, const ones
		// included.
		if (name == "Constants")
		{
			foreach (FieldInfo field in typeof(Constants).GetFields(BindingFlags.Public | BindingFlags.Static))
				Console.WriteLine("  " + field.Name + " = " + Text(field.GetValue(null)));
			return;
		}
		GameObject go = Find(name);
		Transform t = go.transform;
		// Prints activeSelf, the object's own flag, rather than activeInHierarchy.
		Console.WriteLine(go.name + ": active " + go.activeSelf + ", tag " + go.tag + ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.rotation);
		foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
			// DeclaredOnly lists only members of the component's own class, so a base-class
			// enabled flag shows only as "(disabled)". Indexers are skipped because they need
			// arguments.
			foreach (MemberInfo member in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (member is FieldInfo field)
					Console.WriteLine("    " + field.Name + " = " + Text(field.GetValue(c)));
				else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
					Console.WriteLine("    " + property.Name + " = " + Text(property.GetValue(c)));
		}
	}

	/// <summary>
	/// Order matters here. Components print as their object's name, so a HudScript prints as Hud.
	/// Strings are checked before IEnumerable because a string enumerates its characters. Lists
	/// print recursively, for example [(0, 0, 0), (0, -20, 0)].
	/// </summary>
	static string Text(object value)
	{
		if (value is Component c)
			return c.gameObject.name;
		if (value is UnityEngine.Object o)
			return o.name;
		if (value is string s)
			return "\"" + s.Replace("\n", "\\n") + "\"";
		if (value is IEnumerable list)
			return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
