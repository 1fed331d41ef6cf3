// The start: `dotnet run --project play [-- --platform Android]` builds the scene and runs the typed commands.
using System;
using System.IO;
using UnityEngine;

namespace Polandball.Play
{
	static class Program
	{
		static int Main(string[] args)
		{
			RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--platform" && i + 1 < args.Length && Enum.TryParse(args[i + 1], true, out RuntimePlatform p))
				{
					platform = p;
					i++;
				}
				else
				{
					Console.Error.WriteLine("usage: play [--platform WindowsPlayer|Android|IPhonePlayer]");
					return 2;
				}
			}
			// the engine's log lines come back through Execute, so its own console writes are dropped
			TextWriter output = Console.Out;
			Console.SetOut(TextWriter.Null);
			Console.SetError(TextWriter.Null);
			Scene scene = Scene.Build(platform);
			output.WriteLine("Polandball on " + platform + ". Commands: " + Scene.COMMANDS);
			bool echo = Console.IsInputRedirected;
			string line;
			while ((line = Console.In.ReadLine()) != null && line.Trim() != "quit")
			{
				if (echo && line.Trim() != "")
				{
					output.WriteLine("> " + line.Trim());
				}
				output.Write(scene.Execute(line));
				output.Flush();
				if (Application.quitRequested)
				{
					break;
				}
			}
			return 0;
		}
	}
}
