using System.Diagnostics;
using Xunit;

/// <summary>
/// Runs the built program as a child process, its sensors set and its standard input closed, and
/// reads what it shows and how it ends.
/// </summary>
public class MissionTests
{
	private static (int ExitCode, string[] Lines) Run(string light, string line2, string line3, string colours)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", System.IO.Path.Combine(System.AppContext.BaseDirectory, "Program.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		start.Environment["EV3_SENSOR1"] = light;
		start.Environment["EV3_SENSOR2"] = line2;
		start.Environment["EV3_SENSOR3"] = line3;
		start.Environment["EV3_SENSOR4"] = colours;
		using Process program = Process.Start(start);
		program.StandardInput.Close();
		System.Threading.Tasks.Task<string> output = program.StandardOutput.ReadToEndAsync();
		bool ended = program.WaitForExit(30000);
		if (!ended)
		{
			program.Kill(true);
		}
		Assert.True(ended, "the run did not end within 30 s");
		return (program.ExitCode, output.Result.Split('\n', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries));
	}
	
	// The README's start: the third red is on cell 5.
	private static readonly System.Lazy<(int ExitCode, string[] Lines)> start = new System.Lazy<(int ExitCode, string[] Lines)>(() => Run("250", "60 60 5", "60 60 5", "4 5 4 5 5"));
	
	[Fact]
	public void StartShowsSideThenGreyAndEnds()
	{
		Assert.Equal(0, start.Value.ExitCode);
		Assert.Equal(new[] { "2", "32.5" }, start.Value.Lines[..2]);
	}
	
	[Fact]
	public void LightAtThresholdStartsOnSideOneAndGreyIsMeanOfBothMidpoints()
	{
		(int exitCode, string[] lines) = Run("300", "60 60 5", "40 40 10", "4 5 4 5 5");
		Assert.Equal(0, exitCode);
		Assert.Equal(new[] { "1", "28.75" }, lines[..2]);
	}
	
	// Wherever the third red is, the run shows what the start's run shows: the gripper closes on
	// three red cells, at the drop route after each, and once in the final delivery.
	[Theory]
	[InlineData("5")]
	[InlineData("5 6 5 5")]
	[InlineData("4 4 4 5 5 5")]
	public void SurveyStopsAtThirdRedAndFinalDeliveryEnds(string colours)
	{
		(int exitCode, string[] lines) = Run("250", "60 60 5", "60 60 5", colours);
		Assert.Equal(0, exitCode);
		Assert.Equal(start.Value.Lines, lines);
	}
}
