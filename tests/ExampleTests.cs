using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ExampleTests
{
    /// <summary>
    /// The example is a program of its own, so eCommDataContext's parameterless constructor reads
    /// the TelvoZo connection string from the settings in its App.config, as a caller's would.
    /// </summary>
    [Fact]
    public void Example_PrintsBranchesGroupsAndCategories()
    {
        var exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../examples/bin/Debug/net48/Example.exe"));
        var run = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        string output = run.StandardOutput.ReadToEnd();
        run.WaitForExit();
        Assert.Equal(0, run.ExitCode);
        Assert.Contains("Example Branch", output.Split('\n')[0]);
        Assert.Contains("Hand Tools, Power Tools", output.Split('\n')[1]);
        Assert.Contains("Hunting Knives", output.Split('\n')[2]);
    }
}
