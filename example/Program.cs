/*
 * Reads commands from standard input, one per line, and applies each to the scene that Scene.Build
 * makes. Objects are found by hierarchy path, and their members are reached by name through
 * reflection. Each line is split on spaces, and its first word picks the command. An exception
 * inside a command is printed as "error:" with its message, so a bad line does not end the loop.
 * The loop stops at end of input or once PlayerLoop.running turns false, as Application.Quit does.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part: starts the scene, then runs the typed commands against it, one a line.
/// </summary>
public static class Program
{
	/// <summary>
	/// Public and private instance members are both reachable; static members are not.
	/// </summary>
	private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public static void Main()
	{
		// float.Parse and number printing follow the current culture, so fixing it to invariant
		// makes "2.5" parse and print with a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene.Build();
		string line;
		// ReadLine returns null at end of input; checking running first means no further line is
		// read after a quit.
		while (PlayerLoop.running && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
				{
					run(words);
				}
			}
			catch (Exception e)
			{
				// MethodInfo.Invoke wraps what the called method throws in a
				// TargetInvocationException, so the inner message is the method's own error.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		// If input ran out first, the quit still happens here so OnApplicationQuit is broadcast;
		// after a quit command running is false and Quit is not called twice.
		if (PlayerLoop.running)
		{
			Application.Quit();
		}
	}

	private static void run(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				Scene.wait(float.Parse(w[1]));
				break;
			case "key":
				Input.press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(w[1]), 0f, 0f);
				break;
			case "call":
				// The method is looked up on the object first and then on its components in order;
				// the first whose type has a method of that name becomes the target.
				object target = owner(find(w[1]), t => t.GetMethod(w[2], Members));
				MethodInfo method = target.GetType().GetMethod(w[2], Members);
				// Words after the method name fill the parameters in order, and parameters left
				// without a word take their default; for M(int a, int b = 5), "call X M 3" passes
				// 3 and 5.
				object[] args = method.GetParameters().Select((p, i) => i + 3 < w.Length ? convert(w[i + 3], p.ParameterType) : p.DefaultValue).ToArray();
				object result = method.Invoke(target, args);
				if (method.ReturnType != typeof(void))
				{
					Console.WriteLine(text(result));
				}
				break;
			case "get":
			case "set":
				// The first segment picks the owner of that field or property, middle segments
				// walk fields, properties or array indices, and the last is read or written; "get
				// Race trackArray.0.TrackObject" reads LevelContainer's first track object.
				string[] path = w[2].Split('.');
				object o = owner(find(w[1]), t => member(t, path[0]));
				for (int i = 0; i < path.Length - 1; i++)
				{
					o = read(o, path[i]);
				}
				if (w[0] == "get")
				{
					Console.WriteLine(text(read(o, path[path.Length - 1])));
				}
				else
				{
					write(o, path[path.Length - 1], w[3]);
				}
				break;
			case "answer":
				AndroidPopUp.answer(Enum.Parse<AndroidDialogResult>(w[1]));
				break;
			case "pause":
			case "resume":
				PlayerLoop.broadcast("OnApplicationPause", w[0] == "pause");
				break;
			case "quit":
				Application.Quit();
				break;
			case "show":
				foreach (GameObject go in PlayerLoop.active())
				{
					UILabel label = go.GetComponent<UILabel>();
					// Lines look like "UI/GameHud/Speed", with the label's quoted text and colour
					// appended where the object has a UILabel.
					Console.WriteLine(name(go) + (label ? " \"" + label.text + "\" " + label.color : ""));
				}
				break;
			default:
				Console.WriteLine("unknown command " + w[0]);
				break;
		}
	}

	private static GameObject find(string path)
	{
		return GameObject.Find(path) ?? throw new ArgumentException("no object " + path);
	}

	private static string name(GameObject go)
	{
		// Recursing to the root gives the same slash path that find accepts.
		return (go.transform.parent == null ? "" : name(go.transform.parent.gameObject) + "/") + go.name;
	}

	// The object itself or the first of its components that has the member.
	private static object owner(GameObject go, Func<Type, object> has)
	{
		// The GameObject is tried before its components, so a GameObject member such as layer wins
		// over a component member of the same name.
		return new object[] { go }.Concat(go.GetComponents<Component>()).FirstOrDefault(c => has(c.GetType()) != null) ?? throw new ArgumentException("nothing on " + go.name + " has that member");
	}

	private static MemberInfo member(Type type, string name)
	{
		// Methods are skipped, so only a field or property counts; the result is null when the
		// type has neither.
		return type.GetMember(name, Members).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
	}

	private static object read(object o, string name)
	{
		if (o is Array array)
		{
			// On arrays the segment is an index, so "trackArray.2" is the third element.
			return array.GetValue(int.Parse(name));
		}
		MemberInfo m = member(o.GetType(), name);
		return m is FieldInfo field ? field.GetValue(o) : ((PropertyInfo)m).GetValue(o);
	}

	private static void write(object o, string name, string value)
	{
		if (o is Array array)
		{
			array.SetValue(convert(value, array.GetType().GetElementType()), int.Parse(name));
		}
		else if (member(o.GetType(), name) is FieldInfo field)
		{
			field.SetValue(o, convert(value, field.FieldType));
		}
		else
		{
			PropertyInfo property = (PropertyInfo)member(o.GetType(), name);
			property.SetValue(o, convert(value, property.PropertyType));
		}
	}

	private static object convert(string value, Type type)
	{
		if (type == typeof(GameObject))
		{
			return find(value);
		}
		if (type == typeof(Vector3))
		{
			// Vectors are written as "0,3,-10" with no spaces, since a space would split the value
			// into separate words.
			float[] v = value.Split(',').Select(float.Parse).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		// Enum values are given by member name; other types go through Convert.ChangeType, so
		// "true" becomes a bool and "2.5" a float.
		return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type);
	}

	private static string text(object value)
	{
		// Arrays print their elements joined by spaces, and a null value prints as "null".
		return value is Array array ? string.Join(" ", array.Cast<object>()) : value?.ToString() ?? "null";
	}
}
