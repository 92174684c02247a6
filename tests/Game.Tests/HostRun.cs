using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the README does (examples/Host, a new process each time, so each run is a
/// new start of the game) with the given commands on its standard input and returns what it
/// printed. The save lives in the run's own folder, so later runs with the same folder see it.
/// </summary>
public sealed class HostRun
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	/// <summary>
	/// Opens the stages 2 to last in this run's save, as clearing them would, through the game's
	/// own save (SaveLoadDataManager in this process, on the same PlayerPrefs folder).
	/// </summary>
	public HostRun OpenStages(int last)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		PlayerPrefs.Reload();
		SaveLoadDataManager save = Singleton<SaveLoadDataManager>.GetInstance;
		save.LoadGameData();
		for (int stage = 2; stage <= last; stage++)
			SaveLoadDataManager.GetStageInformation(stage).isOpend = true;
		save.SaveGameData();
		UnityEngine.Object.Destroy(save.gameObject);
		EngineLoop.Step();
		return this;
	}

	/// <summary>Removes every object of this process's scenes (kept managers too), so the next test starts clean.</summary>
	public static void ClearScene()
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.parent == null)
				UnityEngine.Object.Destroy(t.gameObject);
		EngineLoop.Step();
	}

	public string Run(params string[] commands)
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "README.md")))
			root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
		string dll = Path.Combine(root, "examples", "Host", "bin", "Debug", "net10.0", "Host.dll");
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		info.Environment["GAME_DATA_PATH"] = DataPath;
		using (Process process = Process.Start(info))
		{
			process.StandardInput.Write(string.Join("\n", commands) + "\n");
			process.StandardInput.Close();
			System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output + error.Result;
		}
	}
}
