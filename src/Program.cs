using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ApplyLicenseHeader
{
    class Program
    {
        private const int ErrorExitCode = 1;
        private const int SuccessExitCode = 0;
        private static int filesUpdated = 0;
        private static int filesSkipped = 0;

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                ShowUsage();
                return ErrorExitCode;
            }

            var dirName = args[0];

            if (!Directory.Exists(dirName))
            {
                Console.WriteLine("Directory {0} does not exist", dirName);
                ShowUsage();
                return ErrorExitCode;
            }

            var allFiles = Directory.GetFiles(dirName, "*.cs", SearchOption.AllDirectories);

            // Files are processed concurrently and log lines may interleave. ForEach blocks until
            // all files finish, so the totals below are final.
            Parallel.ForEach(allFiles, ApplyLicenseToFile);
            Console.WriteLine("Total Files: {0} | Files Updated: {1} | Files Skipped: {2}", allFiles.Length, filesUpdated, filesSkipped);
            Console.WriteLine("Done!");
            return SuccessExitCode;
        }

        private static void ApplyLicenseToFile(string filePath)
        {
            var fileText = File.ReadAllText(filePath);

            // This matches ".Designer." anywhere in the path, including folder names, ignoring
            // case.
            if (filePath.IndexOf(".Designer.", StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                Console.WriteLine("Skipping {0} because it appears to be a designer file", filePath);
                Interlocked.Increment(ref filesSkipped);
                return;
            }

            // The header counts as present if it appears anywhere in the file. Files that already
            // have it are counted as neither updated nor skipped, so Total can exceed Updated plus
            // Skipped.
            if (!fileText.Contains(Files.Apache2Header))
            {
                fileText = Files.Apache2Header + fileText;
                File.WriteAllText(filePath, fileText);
                // The counters are shared across parallel workers, so plain ++ could lose
                // increments.
                Interlocked.Increment(ref filesUpdated);
                Console.WriteLine("Updated {0}", filePath);
            }
        }

        private static void ShowUsage()
        {
            Console.WriteLine(Files.Usage);
        }
    }
}
