// The player's commands (design.md): show, tap, drag, type, key, wait, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Each Execute call takes one command line, splits it into a verb and its arguments, acts on the
/// running scene, and writes notes or errors to output. Commands that act on the game then run the
/// engine for SettleTime.
/// </summary>
public class CommandLine
{
	// Frames run after a command so that Invokes, coroutines and EZ animations it started can settle.
	public const float SettleTime = 0.5f;
	/// <summary>
	/// These are the seconds that `wait` runs when it is given no number.
	/// </summary>
	public const float DefaultWait = 1.0f;

	/// <summary>
	/// Describe prints a component as a {view} only if its type comes from this assembly, which
	/// keeps engine and EZ GUI components out of the list.
	/// </summary>
	static readonly Assembly gameAssembly = typeof(GameModel).Assembly;
	// EZ GUI draws a colour written into a text (Color.white + price) instead of printing it.
	static readonly Regex colourCodes = new Regex(@"RGBA\([^)]*\)");

	/// <summary>
	/// Every listing, note and error goes to this writer, and nothing is written anywhere else.
	/// </summary>
	readonly TextWriter output;

	public CommandLine(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>
	/// Only `quit` sets this, so the caller can stop feeding lines.
	/// </summary>
	public bool Finished { get; private set; }

	public void Execute(string line)
	{
		// Blank lines and lines that start with # are skipped, so a script can carry comments.
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
			return;

		string verb = line;
		string rest = string.Empty;
		int space = line.IndexOf(' ');
		// After Trim a space can't be at index 0. A line without a space becomes the verb with an
		// empty rest, which Required then reports as a usage error. For example, "drag  a b" gives
		// verb "drag" and rest "a b".
		if (space > 0)
		{
			verb = line.Substring(0, space);
			rest = line.Substring(space + 1).Trim();
		}

		// The show, wait and quit commands and every user error set this to 0, so frames only run
		// after commands that act on the game.
		float settle = SettleTime;
		try
		{
			switch (verb)
			{
				case "show":
					Show();
					settle = 0f;
					break;
				case "tap":
					// A false result means EZ GUI ignored the tap. That prints a note, not an
					// error, and the settle time still runs.
					if (!UIManager.Tap(FindControl(Required(rest, "tap PATH"))))
						output.WriteLine("(tap ignored: the control is off or input is blocked)");
					break;
				case "drag":
					{
						// RemoveEmptyEntries lets several spaces separate the two paths, which
						// also means a path can't contain a space.
						string[] parts = Required(rest, "drag PATH PATH").Split(' ', StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length != 2)
							throw new CommandException("usage: drag PATH PATH");
						IUIObject control = FindControl(parts[0]);
						// A target may show only once the drag has begun (the investigator pool does).
						GameObject target = FindObject(parts[1], true);
						if (!UIManager.Drag(control, target))
							output.WriteLine("(drop not taken: the control went back)");
					}
					break;
				case "type":
					{
						string args = Required(rest, "type PATH TEXT");
						// Everything after the first space is the text, so it may contain spaces.
						// With no space at all, an empty text is typed into the field.
						int split = args.IndexOf(' ');
						string path = split < 0 ? args : args.Substring(0, split);
						string text = split < 0 ? string.Empty : args.Substring(split + 1);
						GameObject go = FindObject(path);
						UITextField field = go.GetComponent<UITextField>();
						if (field == null)
							throw new CommandException("no text field at " + path);
						if (!UIManager.TypeText(field, text))
							output.WriteLine("(typing ignored: the field is off or input is blocked)");
					}
					break;
				case "key":
					EngineHost.PressKey(ParseKey(Required(rest, "key NAME")));
					// One Step lets a frame see the key press, and then the usual settle time runs
					// as well.
					EngineHost.Step();
					break;
				case "wait":
					{
						float seconds = DefaultWait;
						// The number is read with the invariant culture, so "wait 2.5" runs 2.5
						// seconds and "wait 2,5" is a usage error. With no argument it waits
						// DefaultWait, 1 second.
						if (rest.Length > 0 && !float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
							throw new CommandException("usage: wait [SECONDS]");
						EngineHost.RunFor(seconds);
						settle = 0f;
					}
					break;
				case "quit":
					Application.Quit();
					Finished = true;
					settle = 0f;
					break;
				default:
					throw new CommandException("unknown command '" + verb + "' (show, tap, drag, type, key, wait, quit)");
			}
		}
		catch (CommandException e)
		{
			// Every CommandException here is thrown before the command touches the game, so no
			// settle time is run.
			output.WriteLine("error: " + e.Message);
			settle = 0f;
		}
		catch (Exception e)
		{
			// Reflection calls wrap the real error in a TargetInvocationException, so the inner
			// exception is printed instead. Unexpected exceptions still let the settle time run.
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			output.WriteLine("exception: " + e);
		}

		if (settle > 0f)
			EngineHost.RunFor(settle);
	}

	#region show

	/// <summary>
	/// The whole listing is built first and then written in one call. An object whose description
	/// is empty gets no line.
	/// </summary>
	void Show()
	{
		StringBuilder text = new StringBuilder();
		foreach (Entry entry in LiveObjects())
		{
			string description = Describe(entry.Object);
			if (description.Length > 0)
				text.Append(entry.Path).Append(description).Append('\n');
		}
		output.Write(text.ToString());
	}

	/// <summary>
	/// A line is built in a fixed order: {views}, then [control marks], then &lt;pictures&gt;, then
	/// the quoted texts. For example, an enabled control with the label OK prints as `path [tap]
	/// "OK"`.
	/// </summary>
	static string Describe(GameObject go)
	{
		StringBuilder views = new StringBuilder();
		StringBuilder controls = new StringBuilder();
		StringBuilder pictures = new StringBuilder();
		List<string> texts = new List<string>();
		foreach (Component component in Components(go))
		{
			if (component is MonoBehaviour && component.GetType().Assembly == gameAssembly)
			{
				views.Append(" {").Append(component.GetType().Name);
				string model = ModelName(component);
				if (model != null)
					views.Append(": ").Append(model);
				views.Append('}');
			}

			// The else-chain lets each component count only once: as a control, as a text, or as a
			// picture.
			if (component is IUIObject control)
			{
				controls.Append(' ').Append(ControlMarks(control));
				string controlText = ControlText(control);
				// The same text seen on several components is printed once.
				if (!string.IsNullOrEmpty(controlText) && !texts.Contains(controlText))
					texts.Add(controlText);
			}
			else if (component is SpriteText spriteText)
			{
				if (!string.IsNullOrEmpty(spriteText.Text) && !texts.Contains(spriteText.Text) && !IsControlLabel(spriteText))
					texts.Add(spriteText.Text);
			}
			else if (component is SpriteBase sprite && !sprite.IsHidden() && sprite.GetCurAnim() != null)
			{
				// The picture a sprite shows is its current clip: a die's face, an icon.
				pictures.Append(" <").Append(sprite.GetCurAnim().name).Append('>');
			}
		}
		// Append returns views itself, so line is the views builder with the other parts added
		// after it.
		StringBuilder line = views.Append(controls).Append(pictures);
		foreach (string t in texts)
			line.Append(" \"").Append(colourCodes.Replace(t, string.Empty).Replace("\n", "\\n")).Append('"');
		return line.ToString();
	}

	// What a view shows as a picture: the name of the model it holds (an investigator, an Ancient One).
	static string ModelName(Component view)
	{
		// Model is tried first, then ModelObject. A held model with neither a Name nor an AOName
		// string property falls through to the next property.
		foreach (string property in new[] { "Model", "ModelObject" })
		{
			PropertyInfo modelProperty = view.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public);
			// Indexed properties are skipped because GetValue without index arguments can't read
			// them.
			object model = modelProperty != null && modelProperty.GetIndexParameters().Length == 0 ? modelProperty.GetValue(view) : null;
			if (model == null)
				continue;
			foreach (string name in new[] { "Name", "AOName" })
			{
				PropertyInfo nameProperty = model.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
				if (nameProperty != null && nameProperty.PropertyType == typeof(string) && nameProperty.GetIndexParameters().Length == 0)
					return (string)nameProperty.GetValue(model);
			}
		}
		return null;
	}

	// A control's own label is printed with the control; the SpriteText that carries it is not printed again.
	static bool IsControlLabel(SpriteText spriteText)
	{
		Transform parent = spriteText.transform.parent;
		// A text counts as a control's label when an AutoSpriteControlBase on the text's own
		// object, or on its parent, points at it.
		foreach (GameObject owner in new[] { spriteText.gameObject, parent != null ? parent.gameObject : null })
		{
			if (owner == null)
				continue;
			foreach (Component component in Components(owner))
			{
				if (component is AutoSpriteControlBase control && control.spriteText == spriteText)
					return true;
			}
		}
		return false;
	}

	static string ControlText(IUIObject control)
	{
		AutoSpriteControlBase sprite = control as AutoSpriteControlBase;
		// Only AutoSpriteControlBase controls carry a text. For any other control this returns
		// null, and nothing is quoted.
		return sprite != null ? sprite.Text : null;
	}

	static string ControlMarks(IUIObject control)
	{
		StringBuilder marks = new StringBuilder();
		// A control shows "[tap" only when it is enabled and its sprite isn't hidden. For example,
		// a disabled toggle in its on state prints "[off on]".
		bool usable = control.controlIsEnabled;
		if (control is SpriteRoot sprite && sprite.IsHidden())
			usable = false;
		marks.Append(usable ? "[tap" : "[off");
		if (control is UIRadioBtn radio && radio.Value)
			marks.Append(" on");
		if (control is UIListItem item && item.selected)
			marks.Append(" selected");
		if (control is UIStateToggleBtn toggle)
			marks.Append(toggle.StateNum == UIStateToggleBtn.StateType.state_on ? " on" : " off");
		if (control is AutoSpriteControlBase draggable && draggable.IsDraggable)
			marks.Append(" drag");
		marks.Append(']');
		return marks.ToString();
	}

	#endregion

	#region lookup

	static IEnumerable<Component> Components(GameObject go)
	{
		// Inactive objects are included, and the filter keeps only the components on go itself,
		// not on its children.
		return go.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == go);
	}

	struct Entry
	{
		public string Path;
		public GameObject Object;
	}

	// Every active object with its path; siblings that share a name are told apart as Name#1, Name#2...
	static List<Entry> LiveObjects(bool includeInactive = false)
	{
		List<Entry> result = new List<Entry>();
		// Unity's null check drops root objects that have been destroyed.
		List<GameObject> roots = EngineHost.RootObjects.Where(go => go != null).ToList();
		AddLevel(roots, string.Empty, includeInactive, result);
		return result;
	}

	static void AddLevel(List<GameObject> level, string prefix, bool includeInactive, List<Entry> result)
	{
		foreach (GameObject go in level)
		{
			// An inactive object is skipped together with its whole subtree, because the recursion
			// happens inside this loop.
			if (go == null || (!go.activeSelf && !includeInactive))
				continue;
			string name = go.name;
			// The count includes inactive siblings. With three children named die, they become
			// die#1, die#2 and die#3 in child order, and a number doesn't shift when another
			// sibling is switched off.
			int sameName = level.Count(other => other != null && other.name == name);
			if (sameName > 1)
				name += "#" + (level.FindAll(other => other != null && other.name == go.name).IndexOf(go) + 1);
			string path = prefix + name;
			result.Add(new Entry { Path = path, Object = go });

			List<GameObject> children = new List<GameObject>();
			for (int i = 0; i < go.transform.childCount; i++)
				children.Add(go.transform.GetChild(i).gameObject);
			AddLevel(children, path + "/", includeInactive, result);
		}
	}

	// A full path, a unique name, or a unique tail of a path.
	static GameObject FindObject(string path, bool includeInactive = false)
	{
		// The exact path wins first. Otherwise a match is a path ending in "/"+path or, for a path
		// without a slash, an object with that raw name. So "die" matches every die#n and is
		// reported as ambiguous.
		List<Entry> live = LiveObjects(includeInactive);
		Entry exact = live.FirstOrDefault(e => e.Path == path);
		if (exact.Object != null)
			return exact.Object;

		string tail = "/" + path;
		List<Entry> matches = live.FindAll(e => e.Path.EndsWith(tail, StringComparison.Ordinal)
			|| (!path.Contains('/') && e.Object.name == path));
		if (matches.Count == 1)
			return matches[0].Object;
		if (matches.Count == 0)
			throw new CommandException("nothing active at " + path);
		throw new CommandException(path + " is ambiguous: " + string.Join(", ", matches.Select(m => m.Path)));
	}

	static IUIObject FindControl(string path)
	{
		// Only the object itself is searched, and the first IUIObject on it is returned. Controls
		// on its children don't count.
		GameObject go = FindObject(path);
		foreach (Component component in Components(go))
		{
			if (component is IUIObject control)
				return control;
		}
		throw new CommandException("no control at " + path);
	}

	#endregion

	static KeyCode ParseKey(string name)
	{
		KeyCode key;
		// Names are matched ignoring case, for example "escape". IsDefined rejects parsed values
		// that are not a defined KeyCode.
		if (!Enum.TryParse(name, true, out key) || !Enum.IsDefined(typeof(KeyCode), key))
			throw new CommandException("unknown key " + name);
		return key;
	}

	static string Required(string rest, string usage)
	{
		if (rest.Length == 0)
			throw new CommandException("usage: " + usage);
		return rest;
	}

	/// <summary>
	/// This marks user errors so Execute can print them plainly, without a stack trace.
	/// </summary>
	class CommandException : Exception
	{
		public CommandException(string message) : base(message)
		{
		}
	}
}
