// The example host: does Unity's part for the game's scripts. It builds the scenes, runs frames, and takes a player's taps and drags as typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main ()
	{
		// Preferences are read from playerprefs.txt in the working directory and written back
		// there each time one is set.
		Start ("playerprefs.txt");
		Console.Write ("> ");
		string line;
		// Stops at end of input or when Do returns false, which only the quit command causes.
		while ((line = Console.ReadLine ()) != null && Do (line))
			Console.Write ("> ");
	}

	public static void Start (string prefsFile)
	{
		Engine.Reset ();
		Engine.SceneNames = Scenes.Names;
		Engine.BuildScene = Scenes.Build;
		if (prefsFile != null)
			PlayerPrefs.UseFile (prefsFile);
		// LoadLevel here only stores 0 in Engine.pendingLoad; the call itself builds nothing.
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	public static bool Do (string line)
	{
		// Runs of spaces give no empty words, so extra spacing between words is harmless, and a
		// blank line is ignored and keeps the loop going.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 0)
			return true;
		if (words [0] == "quit")
			return false;
		// The invariant culture makes "wait 0.5" read as half a second whatever the machine's
		// locale; an unreadable number or a wrong word count falls through to the unknown-command
		// reply.
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Engine.Run (seconds);
		else if (words [0] == "tap" && words.Length == 2)
			Tap (words [1]);
		else if (words [0] == "drag" && words.Length == 3)
			Drag (words [1], words [2]);
		else if (words [0] == "show" && words.Length == 2)
			Show (words [1]);
		else
			Say ("Unknown command: " + line.Trim () + " (tap NAME, drag NAME TARGET, wait SECONDS, show NAME, quit)");
		return true;
	}

	static void Say (string text)
	{
		Engine.Out.WriteLine (text);
	}

	static GameObject Find (string name, bool activeOnly)
	{
		// Active matches sort ahead of inactive ones, and OrderBy is stable, so scene order holds
		// within each group.
		GameObject[] found = Engine.SceneObjects ().Where (g => g.name == name && (g.activeInHierarchy || !activeOnly)).OrderBy (g => !g.activeInHierarchy).ToArray ();
		// An object tagged NotMove is taken only when no other match exists: given an active
		// NotMove "5" and an inactive untagged "5", show picks the inactive one.
		GameObject pick = found.FirstOrDefault (g => g.tag != "NotMove") ?? found.FirstOrDefault ();
		if (pick == null)
			Say ("There is no " + (activeOnly ? "active " : "") + name + ".");
		return pick;
	}

	static void Tap (string name)
	{
		GameObject g = Find (name, true);
		if (g == null)
			return;
		Button button = g.GetComponents<Button> ().FirstOrDefault ();
		// Only the first Button counts, and a disabled or non-interactable one gets a refusal
		// instead of its listeners.
		if (button == null || !button.enabled || !button.interactable)
			Say (name + " doesn't answer.");
		else
			button.onClick.Invoke ();
	}

	static void Drag (string name, string target)
	{
		GameObject g = Find (name, true);
		// Both names are looked up before the check, so each missing one gets its own message.
		GameObject to = Find (target, true);
		ItemsDrag finger = UnityEngine.Object.FindObjectOfType<ItemsDrag> ();
		if (g == null || to == null)
			return;
		Image image = g.GetComponents<Image> ().FirstOrDefault ();
		// In the scenes Scenes builds, ItemsDrag exists only in GamePlay, so elsewhere every drag
		// is refused; shelf items, whose images have raycastTarget off, are refused too.
		if (finger == null || image != null && !image.raycastTarget) {
			Say (name + " can't be picked up.");
			return;
		}
		RectTransform rect = (RectTransform)g.transform;
		finger.BeginDrag (rect);
		// The steps follow a real drag: the pointer is moved to the target's world position before
		// the Drag update, and the contact is raised before the release.
		Input.mousePosition = to.transform.position;
		finger.Drag (rect);
		Engine.Touch (g, to);
		finger.EndDrag (rect);
	}

	static void Show (string name)
	{
		GameObject g = Find (name, false);
		if (g == null)
			return;
		string text = name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + g.transform.localPosition + ", scale " + g.transform.localScale
			+ ", rotation " + g.transform.localRotation.eulerAngles + ", tag " + g.tag;
		foreach (Text t in g.GetComponents<Text> ())
			text += ", text \"" + t.text + "\"" + (t.enabled ? "" : " hidden");
		foreach (Image i in g.GetComponents<Image> ())
			text += ", image " + (i.sprite ? i.sprite.name : "none") + " fill " + i.fillAmount.ToString (CultureInfo.InvariantCulture) + " colour " + i.color + (i.enabled ? "" : " hidden");
		foreach (Button b in g.GetComponents<Button> ())
			text += b.interactable ? ", button on" : ", button off";
		foreach (Collider2D c in g.GetComponents<Collider2D> ())
			text += c.enabled ? ", collider on" : ", collider off";
		foreach (AudioSource a in g.GetComponents<AudioSource> ())
			text += a.isPlaying ? ", playing" : ", not playing";
		if (g.transform.childCount > 0)
			text += ", children " + string.Join (" ", Enumerable.Range (0, g.transform.childCount).Select (i => g.transform.GetChild (i).name));
		Say (text);
	}
}
