using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace SydaTia.Game.Tests
{
	/// <summary>
	/// Runs the Player (examples/Player, --fast) as a separate process with its own save folder and types
	/// commands into it, as a player would.
	/// </summary>
	public sealed class PlayerSession : IDisposable
	{
		readonly Process m_Process;
		public readonly string SaveDir;

		public PlayerSession(string saveDir = null)
		{
			SaveDir = saveDir ?? Directory.CreateTempSubdirectory("sydatia").FullName;
			var info = new ProcessStartInfo("dotnet")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
			info.ArgumentList.Add("--fast");
			info.Environment["GAME_SAVE_DIR"] = SaveDir;
			m_Process = Process.Start(info);
			m_Process.ErrorDataReceived += (s, e) => { };
			m_Process.BeginErrorReadLine();
		}

		/// <summary>
		/// Types one command and returns what the Player printed for it.
		/// </summary>
		public string Do(string command)
		{
			m_Process.StandardInput.WriteLine(command);
			m_Process.StandardInput.WriteLine("wait 0");
			m_Process.StandardInput.Flush();
			var lines = new List<string>();
			string line;
			while ((line = m_Process.StandardOutput.ReadLine()) != null && line != "> wait 0")
			{
				lines.Add(line);
			}
			return string.Join("\n", lines);
		}

		public string Screen()
		{
			return Do("screen");
		}

		/// <summary>
		/// The text shown at the first path that ends with the given tail, e.g. "/Coins".
		/// </summary>
		public static string Text(string screen, string pathTail)
		{
			var m = Regex.Match(screen, @"^  text \S*" + Regex.Escape(pathTail) + " = (.*)$", RegexOptions.Multiline);
			return m.Success ? m.Groups[1].Value : null;
		}

		public static List<(float x, float y)> Sea(string screen, string name)
		{
			return Regex.Matches(screen, "^  " + name + @" at (-?\d+) (-?\d+)$", RegexOptions.Multiline)
				.Select(m => (float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value))).ToList();
		}

		/// <summary>
		/// The save as the game writes it at the end of the next frame.
		/// </summary>
		public JObject Save()
		{
			Do("wait 0.04");
			return JObject.Parse(File.ReadAllText(Path.Combine(SaveDir, "GameData.json")));
		}

		public long Coins()
		{
			return long.Parse((string)Save()["strCoins"]);
		}

		/// <summary>
		/// Starts a game, lets the first save be written, quits, and lets the test change that save by hand.
		/// </summary>
		public static string MakeSave(Action<JObject> change)
		{
			string dir;
			using (var first = new PlayerSession())
			{
				first.Do("wait 0.1");
				dir = first.SaveDir;
			}
			var file = Path.Combine(dir, "GameData.json");
			var save = JObject.Parse(File.ReadAllText(file));
			change(save);
			File.WriteAllText(file, save.ToString());
			return dir;
		}

		public void Dispose()
		{
			if (!m_Process.HasExited)
			{
				m_Process.StandardInput.WriteLine("quit");
				m_Process.StandardInput.Close();
				m_Process.WaitForExit(20000);
			}
			m_Process.Dispose();
		}
	}
}
