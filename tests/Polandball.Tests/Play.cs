using System.Linq;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Play;
using UnityEngine;

namespace Polandball.Tests
{
	/// <summary>
	/// The scene as play/ builds it, driven by the same commands a player types.
	/// </summary>
	public abstract class Play : Saves
	{
		protected Scene m_scene;

		protected void Start(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
		{
			m_scene = Scene.Build(platform);
		}

		public override void Dispose()
		{
			PlayerLoop.Reset();
			Application.platform = RuntimePlatform.WindowsPlayer;
			base.Dispose();
		}

		// every command's output
		protected string Do(params string[] commands)
		{
			return string.Concat(commands.Select(c => m_scene.Execute(c)));
		}

		// the value after "prefix" in the show output's line that starts with it, or null
		protected string Shown(string prefix)
		{
			string line = Do("show").Split('\n').FirstOrDefault(l => l.StartsWith(prefix));
			return line == null ? null : line.Substring(prefix.Length).Trim();
		}

		protected RocketController Rocket { get { return ManagerController.Instance.GetRocketController(); } }

		protected GameTaxonomy.PLAYER_MODE Mode { get { return ManagerController.Instance.PlayerMode; } }

		// new game and the play button: the rocket is flying
		protected void Launch()
		{
			Do("click NewGameButton", "click PlayButton", "frames 30");
		}

		// runs frames until the mode is back in the menu, at most max
		protected void FramesUntilMenu(int max = 3000)
		{
			for (int i = 0; i < max && Mode != GameTaxonomy.PLAYER_MODE.MENU; i++)
				Do("frames 1");
		}
	}
}
