// The scene as the host builds and drives it: Build (Unity's scene load), Execute (one typed command), Find.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model;

namespace Polandball.Play
{
	public partial class Scene
	{
		public const string COMMANDS = "frames N, click NAME, down NAME, up NAME, slide NAME V, key KEY down|up, mouse X Y down|up, touch X Y, untouch, tilt X, show, quit";
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		readonly bool m_mobile;

		Scene(RuntimePlatform platform)
		{
			// Only Android and iPhone count as mobile. This picks the screen shape here and, in
			// WorldScripts, which finish panel MoonView gets.
			m_mobile = platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
		}

		// Empties the world, builds the scene for the platform and runs until the menu is loaded.
		public static Scene Build(RuntimePlatform platform)
		{
			// The world is emptied before the platform is set, so nothing from an earlier build
			// survives into this one.
			PlayerLoop.Reset();
			// The platform is set before Load so that every Awake already sees it.
			Application.platform = platform;
			var scene = new Scene(platform);
			Screen.width = scene.m_mobile ? 720 : 1280;
			Screen.height = scene.m_mobile ? 1280 : 720;
			// Any scene load the game asks for, such as the dev panel's "Main", rebuilds this same
			// scene. The requested name is ignored.
			SceneManager.sceneLoader = name => scene.Load();
			scene.Load();
			// frame 1: LoadObjects loads the save and sets MENU; frame 2: the menu fills in
			PlayerLoop.Frame();
			PlayerLoop.Frame();
			return scene;
		}

		// The scene object of that name: an active one first (clones too), else the one built.
		public GameObject Find(string name)
		{
			// GameObject.Find only sees active objects, so inactive built objects come from
			// m_objects. The "&& g" test turns a destroyed object into null.
			GameObject g = GameObject.Find(name);
			if (g != null)
			{
				return g;
			}
			return m_objects.TryGetValue(name, out g) && g ? g : null;
		}

		// Runs one command; returns its output and the game's log lines written meanwhile.
		public string Execute(string commandLine)
		{
			var output = new StringBuilder();
			Action<LogType, string> log = (type, text) =>
				output.AppendLine((type == LogType.Log ? "" : type + ": ") + text.Split('\n')[0].TrimEnd());
			Debug.logged += log;
			try
			{
				// Splitting with null separators splits on any whitespace. A null command line
				// counts as empty.
				output.Append(Run((commandLine ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries)));
			}
			catch (FormatException)
			{
				// Only bad numbers are caught here; every other exception reaches the caller.
				output.AppendLine("error: bad number in '" + commandLine.Trim() + "'");
			}
			finally
			{
				// The handler is detached in finally, so a throw never leaves it collecting later
				// logs.
				Debug.logged -= log;
			}
			return output.ToString();
		}

		string Run(string[] p)
		{
			// Only the command name is lowered. "down" and "up" in key and mouse must be lower
			// case.
			string cmd = p.Length > 0 ? p[0].ToLowerInvariant() : "";
			int n = p.Length;
			switch (cmd)
			{
				case "":
				case "quit":
					return "";
				// A command with the wrong number of arguments fails its guard and reaches the
				// unknown-command error.
				case "frames" when n == 2:
					// A zero or negative N runs no frames.
					int frames = int.Parse(p[1], Inv);
					for (int i = 0; i < frames; i++)
					{
						PlayerLoop.Frame();
					}
					return "";
				case "click" when n == 2:
				case "down" when n == 2:
				case "up" when n == 2:
					return Press(p[1], cmd);
				case "slide" when n == 3:
					Slider slider = UnityEngine.Object.FindObjectsOfType(typeof(Slider)).Cast<Slider>().FirstOrDefault(x => x.name == p[1]);
					if (slider == null)
					{
						return "error: no active slider " + p[1] + "\n";
					}
					slider.value = float.Parse(p[2], Inv);
					return "";
				case "key" when n == 3 && (p[2] == "down" || p[2] == "up"):
					// IsDefined rejects numeric names such as "999", which TryParse accepts for
					// any integer.
					if (!Enum.TryParse(p[1], true, out KeyCode key) || !Enum.IsDefined(key))
					{
						return "error: no key " + p[1] + "\n";
					}
					Input.SetKey(key, p[2] == "down");
					return "";
				case "mouse" when n == 4 && (p[3] == "down" || p[3] == "up"):
					Input.SetMousePosition(new Vector3(float.Parse(p[1], Inv), float.Parse(p[2], Inv), 0));
					Input.SetMouseButton(0, p[3] == "down");
					return "";
				case "touch" when n == 3:
					Input.SetTouch(0, new Vector2(float.Parse(p[1], Inv), float.Parse(p[2], Inv)));
					return "";
				case "untouch" when n == 1:
					Input.ReleaseTouch(0);
					return "";
				case "tilt" when n == 2:
					Input.SetAcceleration(new Vector3(float.Parse(p[1], Inv), 0, 0));
					return "";
				case "show" when n == 1:
					return Show();
				default:
					return "error: unknown command '" + string.Join(" ", p) + "' (commands: " + COMMANDS + ")\n";
			}
		}

		// A click on a button (a tap on a hold button), a toggle's flip, or a hold button's press or release.
		string Press(string name, string how)
		{
			// The first active control with that name wins. The fallback only chooses which error
			// message to give.
			Selectable s = UnityEngine.Object.FindObjectsOfType(typeof(Selectable)).Cast<Selectable>().FirstOrDefault(x => x.name == name);
			if (s == null)
			{
				GameObject g = Find(name);
				return "error: " + (g == null ? "no object " + name : g.GetComponent<Selectable>() == null ? name + " is not a button" : name + " is not active") + "\n";
			}
			if (s is Slider)
			{
				return "error: " + name + " is a slider (use slide)\n";
			}
			if (!s.interactable)
			{
				return "error: " + name + " is not interactable\n";
			}
			// hold keeps its default value when the object is not a hold button. It is only used
			// when isHoldButton is true.
			bool isHoldButton = m_hold.TryGetValue(s.gameObject, out var hold);
			if (how != "click" && !isHoldButton)
			{
				return "error: " + name + " is not a hold button (use click)\n";
			}
			// A click on a hold button runs down and then up in the same call, with no frame in
			// between.
			if (how == "down" || (how == "click" && isHoldButton))
			{
				hold.down();
			}
			if (how == "up" || (how == "click" && isHoldButton))
			{
				hold.up();
			}
			if (how == "click" && s is Toggle toggle)
			{
				toggle.isOn = !toggle.isOn;
			}
			if (how == "click" && s is Button button)
			{
				button.onClick.Invoke();
			}
			return "";
		}

		// The state a player sees: mode, money, rocket, then every active text and control.
		string Show()
		{
			ManagerController mc = ManagerController.Instance;
			RocketController rc = mc.GetRocketController();
			// The player model is read through its private field m_Model. If that field is
			// renamed, GetValue fails with a null reference.
			var model = (PlayerModel)typeof(ManagerController).GetField("m_Model", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mc);
			var s = new StringBuilder();
			s.AppendLine("mode: " + mc.PlayerMode);
			s.AppendLine("money: " + mc.GetTotalMoney());
			s.AppendLine(string.Format(Inv, "position: {0:0.00}, {1:0.00} (best height {2:0.0})", rc.GetPositionX(), rc.GetPositionY(), rc.GetBestDistance()));
			s.AppendLine("health: " + rc.GetCurrentHealth() + "/" + rc.GetInitialHealth());
			s.AppendLine(string.Format(Inv, "fuel: {0:0.0}/{1:0.0}", model.CurrentFuel, rc.GetTotalFuel()));
			s.AppendLine("parts: " + string.Join(", ", SLOTS.Select(slot => slot + " " + Part(O(slot)))));
			Camera cam = O("MainCamera").GetComponent<Camera>();
			s.AppendLine(string.Format(Inv, "camera: {0:0.00}, {1:0.00}, fov {2:0.#}", cam.transform.position.x, cam.transform.position.y, cam.fieldOfView));
			var texts = UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>().ToList();
			foreach (Text t in texts)
			{
				// Texts that share a name are told apart by their parent's name, e.g. "Text" under
				// "EngineModel3" shows as "EngineModel3/Text".
				bool twin = texts.Count(x => x.name == t.name) > 1;
				string name = twin && t.transform.parent != null ? t.transform.parent.name + "/" + t.name : t.name;
				s.AppendLine("text " + name + ": " + t.text.Replace("\n", " | "));
			}
			foreach (Selectable c in UnityEngine.Object.FindObjectsOfType(typeof(Selectable)).Cast<Selectable>())
			{
				string state = c is Toggle toggle ? (toggle.isOn ? " on" : " off")
					: c is Slider slider ? " " + slider.value.ToString("0.##", Inv) : "";
				string kind = c is Toggle ? "toggle " : c is Slider ? "slider " : "button ";
				s.AppendLine(kind + c.name + state + (c.interactable ? "" : " (not interactable)"));
			}
			return s.ToString();
		}

		// The model fitted in a rocket slot (its prefab's name).
		static string Part(GameObject slot)
		{
			// The last child counts as the fitted part. An empty slot shows "-".
			if (slot.transform.childCount == 0)
			{
				return "-";
			}
			// "(Clone)" and everything up to the last '/' are cut, e.g. "a/b(Clone)" gives "b".
			string name = slot.transform.GetChild(slot.transform.childCount - 1).name.Replace("(Clone)", "");
			return name.Substring(name.LastIndexOf('/') + 1);
		}
	}
}
