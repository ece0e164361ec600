/*
 * Runs IABUninstaller.exe under mono as a child process against a throwaway file-based registry,
 * then checks what it prints and what it leaves behind. Registry writes uninstall keys into a temp
 * folder that reaches the child through MONO_REGISTRY_PATH. Run starts the process with a chosen
 * PATH and returns its output, and Count tallies a phrase in that output. The first test's
 * uninstall strings are echo commands that append to a temp log, so the log records each command
 * that ran, with its switch.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using Xunit;

public class UninstallerTests
{
    /// <summary>
    /// Resolves a stubs folder four directories above the test output directory; one test puts it
    /// ahead of PATH.
    /// </summary>
    static readonly string Stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));

    // Makes a registry folder for MONO_REGISTRY_PATH; each entry is { key, DisplayName or null, UninstallString }.
    static string Registry(params string[][] entries)
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        foreach (string[] entry in entries)
        {
            string key = Path.Combine(root, "LocalMachine/software/microsoft/windows/currentversion/uninstall", entry[0]);
            Directory.CreateDirectory(key);
            // A null DisplayName writes no DisplayName value at all, which gives the entry that
            // the first test expects to be skipped.
            string values = entry[1] == null ? "" : "<value name=\"DisplayName\" type=\"string\">" + SecurityElement.Escape(entry[1]) + "</value>";
            values += "<value name=\"UninstallString\" type=\"string\">" + SecurityElement.Escape(entry[2]) + "</value>";
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values>" + values + "</values>");
        }
        // Creates the root even with no entries, so Registry() still gives the child an existing,
        // empty registry.
        Directory.CreateDirectory(root);
        return root;
    }

    static string Run(string registry, string path)
    {
        var info = new ProcessStartInfo("mono", "IABUninstaller.exe")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            WorkingDirectory = AppContext.BaseDirectory
        };
        info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        info.EnvironmentVariables["PATH"] = path;
        using (Process process = Process.Start(info))
        {
            // Reads all output before waiting, so a full pipe buffer cannot block the child while
            // the parent waits.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    static int Count(string text, string part)
    {
        // Splitting on the phrase gives one more piece than there are matches: "x,y,x" split on
        // "x" yields 3 pieces, so the count is 2.
        return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
    }

    [Fact]
    public void UninstallsEachMatchingEntryWithItsSwitch()
    {
        string log = Path.GetTempFileName();
        string registry = Registry(
            new[] { "iab", "Intelligent API Bridge", "echo C:/ProgramData/IAB/uninstall.exe >> " + log },
            new[] { "msi", "Intelligent API Bridge Client", "echo MsiExec.exe /X{12345678-0000} >> " + log },
            new[] { "other", "Other Product", "echo other >> " + log },
            new[] { "noname", null, "echo noname >> " + log });

        string output = Run(registry, Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));

        Assert.Equal(2, Count(output, "Uninstalling IAB..."));
        // Sorting ordinally makes the check independent of the order in which the entries were
        // processed.
        Assert.Equal(
            new[] { "C:/ProgramData/IAB/uninstall.exe /quiet", "MsiExec.exe /X{12345678-0000} /Qn" },
            File.ReadAllLines(log).OrderBy(line => line, StringComparer.Ordinal));
    }

    [Fact]
    public void PrintsFailuresAndGoesOn()
    {
        Assert.StartsWith("Outer ", Run(Registry(), "/usr/bin:/bin"));

        string output = Run(Registry(
            new[] { "a", "Intelligent API Bridge", "C:/ProgramData/IAB/uninstall.exe" },
            new[] { "b", "Intelligent API Bridge", "MsiExec.exe /X{1}" }), "/usr/bin:/bin");

        Assert.Equal(2, Count(output, "cmd.exe"));
        Assert.DoesNotContain("Outer", output);
    }

    [Fact]
    public void PayloadExtrasTakeEntries()
    {
        var payload = new DynamicPayload();
        payload.Extras["key"] = "value";
        Assert.Equal("value", payload.Extras["key"]);
    }
}
