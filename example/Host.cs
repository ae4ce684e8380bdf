// The host's part: one typed command a line, as README.md lists them, turned into what Unity's
// player and editor would do: input, events, frames, and an inspector to set and read members.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Splitting on spaces with empty entries dropped makes a blank line do nothing. Any exception
	/// a command throws (a missing word, a bad number, an unknown object or member) is printed as
	/// "error: ..." and the read loop goes on.
	/// </summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try
		{
			Command(w);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			// The Frame right after the load runs Start on the new scene's live scripts at once,
			// so the next command meets a started scene.
			case "load": Engine.Load(w[1]); Engine.Frame(); break;
			case "wait":
				// Seconds become a count of frames: "wait 1.5" gives 1.5 / 0.02 = 75 frames. The
				// loop stops early once a script sets Engine.quit.
				for (int i = (int)Math.Round(Number(w[1]) / 0.02); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			// Calls the method named by the third word, with no argument, on every component of
			// the object, then runs one frame.
			case "send": Engine.Send(Find(w[1]), w[2]); Engine.Frame(); break;
			case "touch":
				// Engine.Frame clears the touches and keyDown at its end, so a touch or key lasts
				// exactly one frame.
				Input.touches = new[] { new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = Enum.Parse<TouchPhase>(w[3]) } };
				Engine.Frame();
				break;
			case "key": Input.keyDown = Enum.Parse<KeyCode>(w[1]); Engine.Frame(); break;
			// axis, tilt and mouse only store input state and run no frame; the value holds until
			// changed and is seen by the next command that runs frames.
			case "axis": Input.axes[w[1]] = Number(w[2]); break;
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
			case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
			case "enter":
			case "exit":
				string trigger = w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				// Each of the two objects gets the message with the other's collider. Both names
				// are looked up before the first Send, so an unknown second name throws before
				// anything is sent.
				Engine.Send(Find(w[1]), trigger, Find(w[2]).collider);
				Engine.Send(Find(w[2]), trigger, Find(w[1]).collider);
				Engine.Frame();
				break;
			case "hit":
				Engine.Send(Find(w[1]), "OnCollisionEnter", new Collision { gameObject = Find(w[2]) });
				Engine.Send(Find(w[2]), "OnCollisionEnter", new Collision { gameObject = Find(w[1]) });
				Engine.Frame();
				break;
			case "set":
			case "get":
				// Member returns the object that holds the last member, so a set writes into that
				// object. The value is every word after the path joined back with spaces.
				var (target, member) = Member(w[1], w[2]);
				if (w[0] == "get")
					Console.WriteLine(Show(Value(target, member)));
				else if (member is FieldInfo field)
					field.SetValue(target, Parse(string.Join(" ", w.Skip(3)), field.FieldType));
				else
					((PropertyInfo)member).SetValue(target, Parse(string.Join(" ", w.Skip(3)), ((PropertyInfo)member).PropertyType));
				break;
			case "show":
				// Lists only live objects; an object can print both its text and its texture name.
				foreach (var g in Engine.objects.Where(g => g.live))
				{
					if (g.GetComponent<GUIText>() is GUIText text)
						Console.WriteLine(g.name + ": " + text.text);
					if (g.guiTexture is GUITexture image)
						Console.WriteLine(g.name + " [" + image.texture?.name + "]");
				}
				break;
			case "prefs":
				foreach (var pair in PlayerPrefs.values)
					Console.WriteLine(pair.Key + " = " + pair.Value);
				break;
			// Calls OnDrawGizmos on every live script without running a frame.
			case "gizmos": Engine.Broadcast("OnDrawGizmos"); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
			case "quit": Engine.quit = true; break;
			default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale is.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects and gives the first of several with
	/// the same name.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);

	/// <summary>"Component.member[.member...]" on the named object; "GameObject.member" reads the object itself.</summary>
	static (object, MemberInfo) Member(string name, string path)
	{
		// For "PlayerCa.FrontLeftWheel.radius", the PlayerCa component is the start, the
		// FrontLeftWheel value becomes the new target, and radius is the member returned with it.
		string[] parts = path.Split('.');
		GameObject g = Find(name);
		// A component is matched by its exact type name, not by a base type.
		object target = parts[0] == "GameObject" ? g : g.GetComponent(parts[0]) ?? throw new ArgumentException("no " + parts[0] + " on " + name);
		MemberInfo member = null;
		foreach (string part in parts.Skip(1))
		{
			if (member != null)
				target = Value(target, member);
			// Takes the first field or property of that name, at any access and static ones
			// included, so a method of the same name is skipped.
			member = target.GetType().GetMember(part, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
				.FirstOrDefault(m => m is FieldInfo || m is PropertyInfo) ?? throw new ArgumentException("no member " + path);
		}
		// A path that names only a component, such as "PlayerCa", has no member and throws.
		return (target, member ?? throw new ArgumentException("no member " + path));
	}

	static object Value(object target, MemberInfo member) => member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);

	/// <summary>
	/// Vector3 is written "x,y,z", for example "1,2.5,0". Enums are parsed by member name, and
	/// other types go through Convert.ChangeType, so "true" sets a bool and "3" an int.
	/// </summary>
	static object Parse(string text, Type type)
	{
		if (type == typeof(string))
			return text;
		if (type == typeof(Vector3))
		{
			float[] v = text.Split(',').Select(Number).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Component has to come before Object, because a component is an Object too and would
	/// otherwise print its own name. A collection is shown item by item, so a Texture2D[] prints as
	/// "car_1, car_2, car_3".
	/// </summary>
	static string Show(object value) => value switch
	{
		Component c => c.gameObject.name,
		UnityEngine.Object o => o.name,
		string s => s,
		IEnumerable items => string.Join(", ", items.Cast<object>().Select(Show)),
		_ => Convert.ToString(value, CultureInfo.InvariantCulture),
	};
}
