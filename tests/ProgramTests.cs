/*
 * Runs the built program end to end against temporary directories and checks its exit code,
 * printed summary and file contents. Run starts it through dotnet with standard output captured,
 * and each test sets up its inputs, calls Run and asserts on the result.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ApplyLicenseHeader.Tests
{
    public class ProgramTests
    {
        // Starts the built program as its own process, as a user does.
        private static (int ExitCode, string Output) Run(params string[] args)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            // The program's assembly is expected in the test output folder, next to the test
            // assembly.
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ApplyLicenseHeader.dll"));
            foreach (var arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            using var process = Process.Start(start);
            // Output is read to the end before waiting, so a full pipe cannot block the child
            // while the test waits for it to exit.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }

        [Fact]
        public void AppliesHeaderToPlainFilesOnly()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var plain = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName, "A.cs");
            File.WriteAllText(plain, "class A {}\n");
            // A file that already holds the header, a designer file and a file that is not C#.
            var unchanged = new[]
            {
                ("Held.cs", "using System;\n" + Files.Apache2Header),
                ("Form1.Designer.cs", "partial class Form1 {}\n"),
                ("notes.txt", "notes\n"),
            };
            // Held.cs has the header after a using line, yet must stay unchanged, so the header
            // has to be found anywhere in the file.
            foreach (var (name, content) in unchanged)
            {
                File.WriteAllText(Path.Combine(dir, name), content);
            }

            var (exitCode, output) = Run(dir);

            Assert.Equal(0, exitCode);
            // The total of 3 counts the three .cs files; notes.txt is not counted.
            Assert.Contains("Total Files: 3 | Files Updated: 1 | Files Skipped: 1", output);
            Assert.Equal(Files.Apache2Header + "class A {}\n", File.ReadAllText(plain));
            foreach (var (name, content) in unchanged)
            {
                Assert.Equal(content, File.ReadAllText(Path.Combine(dir, name)));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ShowsUsageOnBadArguments()
        {
            var (exitCode, output) = Run();
            Assert.Equal(1, exitCode);
            Assert.Contains(Files.Usage, output);

            (exitCode, output) = Run(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Assert.Equal(1, exitCode);
            Assert.Contains("does not exist", output);
        }
    }
}
