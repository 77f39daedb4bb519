using System.Diagnostics;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example as a player would, in a process of its own, and reads what it prints.</summary>
static class Play
{
	public static string Run(params string[] lines) => RunWith("", lines);

	public static string RunWith(string arguments, params string[] lines)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\" " + arguments)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using Process process = Process.Start(start);
		process.StandardInput.Write(string.Join("\n", lines) + "\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	/// <summary>The commands that reach the level as animal 1, with the tutorial already done.</summary>
	public static readonly string[] Level = { "pref helpdone 1", "click play", "up Select" };

	/// <summary>The stick, touched by finger 1: walking ahead, turning while walking, and backing.</summary>
	public const string Ahead = "touch 1 120 168", Right = "touch 1 160 144", Left = "touch 1 80 144", Back = "touch 1 120 150", Straight = "drag 1 120 168";

	/// <summary>From the level's start: to the water on the left, and to the female on the right.</summary>
	public static readonly string[] ToWater = { Left, "frames 59", Straight, "frames 100", "lift 1" };
	public static readonly string[] ToFemale = { Right, "frames 60", Straight, "frames 100", "lift 1" };

	public static string[] With(this string[] first, params string[] more) => first.Concat(more).ToArray();

	/// <summary>The last line that starts with the text, e.g. the last "show NAME" of that object.</summary>
	public static string Last(string output, string start) => output.Split('\n').Last(l => l.StartsWith(start)).Trim();
}
