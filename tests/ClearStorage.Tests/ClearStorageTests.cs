/*
 * Each test makes files under a fresh temporary root, runs the program with Run, and lists what is
 * left with Left. Run captures what the program writes to the console, and Make stores each file's
 * relative path as its contents. The constructor sets the paths before a test runs, and Dispose
 * deletes the whole root afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.FieldFox.Utility;
using Xunit;

namespace ClearStorage.Tests
{
    // Runs ClearStorage.exe's Main in this process. The paths are first built under a temporary
    // root, so Main's own InitPaths() keeps that root and the aliases resolve inside it.
    public class ClearStorageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own GUID-named root.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "cs_" + Guid.NewGuid().ToString("N"));

        public ClearStorageTests()
        {
            FileSystem.InitPaths(m_Root);
        }

        public void Dispose()
        {
            Directory.Delete(m_Root, true);
        }

        private static string Run(params string[] args)
        {
            // Console.Out is restored in finally, so a run that throws does not leave later output
            // going into the capture.
            TextWriter old = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                string exe = Path.Combine(Path.GetDirectoryName(typeof(ClearStorageTests).Assembly.Location), "ClearStorage.exe");
                // ExecuteAssembly runs the exe's entry point with args inside this process. The
                // exe has to sit next to the test assembly.
                AppDomain.CurrentDomain.ExecuteAssembly(exe, args);
            }
            finally
            {
                Console.SetOut(old);
            }
            // Trim removes the trailing newline, so a run that prints nothing compares equal to
            // "".
            return sw.ToString().Trim();
        }

        private static string[] Make(string dir, params string[] files)
        {
            foreach (string f in files)
            {
                string p = Path.Combine(dir, f);
                Directory.CreateDirectory(Path.GetDirectoryName(p));
                File.WriteAllText(p, f);
            }
            return files;
        }

        private static string[] Left(string dir)
        {
            // Entries are made relative, use forward slashes and are sorted ordinally. That is why
            // expected arrays list "Keep" before "Keep/k.txt".
            return Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories)
                .Select(p => p.Substring(dir.Length + 1).Replace('\\', '/')).OrderBy(p => p, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void ClearsFolderButKeepsListedSubfolders()
        {
            string dir = Path.Combine(m_Root, "data");
            Make(dir, "a.txt", "Keep/k.txt", "Keep/sub/k2.txt", "Logs/l.txt", "Other/deep/o.txt", "Other/o2.txt");
            // A read-only file is used to check that the program removes it too, as the expected
            // listing shows.
            File.SetAttributes(Path.Combine(dir, "a.txt"), FileAttributes.ReadOnly);

            Assert.Equal("", Run(dir, "Keep,Logs"));
            // Other and everything below it are removed. Kept folders keep all their contents,
            // including subfolders.
            Assert.Equal(new[] { "Keep", "Keep/k.txt", "Keep/sub", "Keep/sub/k2.txt", "Logs", "Logs/l.txt" }, Left(dir));
        }

        [Fact]
        public void KeepsNestedFoldersAndTheFoldersHoldingThem()
        {
            string dir = Path.Combine(m_Root, "data");
            // "sub/inner" names a folder by its path, "Keep" one met below the top level.
            Make(dir, "a.txt", "sub/s.txt", "sub/inner/k.txt", "A/b.txt", "A/Keep/k.txt", "Other/o.txt");
            Assert.Equal("", Run(dir, "sub/inner,Keep"));
            // "sub" and "A" stay even though neither is listed, because they hold kept folders.
            // Their own files, sub/s.txt and A/b.txt, are removed.
            Assert.Equal(new[] { "A", "A/Keep", "A/Keep/k.txt", "sub", "sub/inner", "sub/inner/k.txt" }, Left(dir));
        }

        [Fact]
        public void KeepListIsExactAndReadOnlyWithTwoArguments()
        {
            string dir = Path.Combine(m_Root, "data");
            // Names are matched case-sensitively and not trimmed: " Logs" and "keep" spare nothing.
            Make(dir, "Keep/k.txt", "keep/k.txt", "Logs/l.txt");
            Run(dir, "Keep, Logs");
            // "keep" is removed, and " Logs" with its leading space does not match "Logs", so only
            // Keep is left.
            Assert.Equal(new[] { "Keep", "Keep/k.txt" }, Left(dir));

            // A third argument drops the keep list.
            Run(dir, "Keep", "x");
            // Keep was spared in the previous run, and with three arguments it is now removed too.
            Assert.Empty(Left(dir));
        }

        [Fact]
        public void LeadingAliasNamesTheFolder()
        {
            string card = FileSystem.SDCardStoragePath;
            Make(card, "Keep/k.txt", "a.txt");
            // "%SDCARD%" and "[SDCARD]:" both stand for the same card folder.
            Run("%SDCARD%", "Keep");
            Assert.Equal(new[] { "Keep", "Keep/k.txt" }, Left(card));

            Make(card, "b.txt");
            // With no keep list, everything under the card is removed.
            Run("[SDCARD]:");
            Assert.Empty(Left(card));

            // The alias is matched without regard to case.
            Make(card, "c.txt");
            Run("[sdcard]:");
            Assert.Empty(Left(card));
        }

        [Fact]
        public void MissingArgumentOrFolderGetsTheProgramsAnswer()
        {
            Assert.Equal("Usage: <rootFolder> {omitFolder1,omitFolde2}", Run());
            // An empty path gets the same error as a folder that does not exist.
            Assert.Equal("Error: No such folder", Run(""));
            Assert.Equal("Error: No such folder", Run(Path.Combine(m_Root, "none")));
            // An alias that does not lead the path is not expanded.
            Directory.CreateDirectory(FileSystem.SDCardStoragePath);
            // The card folder is created first, so the error can only come from the alias being
            // left as literal text in the path.
            Assert.Equal("Error: No such folder", Run(m_Root + "/%SDCARD%"));
        }
    }
}
