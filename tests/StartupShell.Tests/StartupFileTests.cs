/*
 * Tests the shell's startup-script handling from start to finish. Each test makes a fresh temp
 * root, writes a script, calls the private ProcessINIFile method by reflection, and checks the
 * debug lines the shell collected along with the effects on the file system. Two private fields
 * are read through a nested object to get the debug output and the product descriptor. The scripts
 * cover remarks, echo with placeholder expansion, file copy and delete, memory division, checks on
 * whether a file exists, and foreground or background programs, including one whose exit code
 * closes the shell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Agilent.FieldFox.Utility;
using StartupShell;
using Xunit;

namespace StartupShell.Tests
{
    public class StartupFileTests
    {
        /// <summary>
        /// Both the private method and the private fields read below are instance members, so this
        /// one flag set serves every reflection call.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// GetField returns null for a name that doesn't exist, so a misspelled field fails here
        /// with NullReferenceException.
        /// </summary>
        static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Hidden).GetValue(owner);
        }

        /// <summary>
        /// Writes the lines to start.txt under the root and processes that file. It returns every
        /// debug line joined with "\n", so one assertion can span two lines. The list grows on the
        /// same shell, so a later Run also returns output from earlier runs.
        /// </summary>
        static string Run(MagellanShell shell, string root, params string[] lines)
        {
            string file = Path.Combine(root, "start.txt");
            File.WriteAllLines(file, lines);
            typeof(MagellanShell).GetMethod("ProcessINIFile", Hidden).Invoke(shell, new object[] { file });
            // The debug list sits inside another private object of the shell, so two field reads
            // are chained.
            return string.Join("\n", (List<string>)Field(Field(shell, "m_KeysightSplash"), "m_DebugLines"));
        }

        /// <summary>
        /// Removes the folder left by an earlier run, so that each test starts from an empty tree
        /// before FileSystem.InitPaths sets its paths under the root.
        /// </summary>
        static string NewRoot(string name)
        {
            string root = Path.Combine(Path.GetTempPath(), name);
            if (Directory.Exists(root)) Directory.Delete(root, true);
            FileSystem.InitPaths(root);
            return root;
        }

        [Fact]
        public void StartupFileCopiesDeletesDividesMemoryAndShowsTheProduct()
        {
            string root = NewRoot("ss_job");
            string memdiv = Path.Combine(root, "memdiv.txt");
            File.WriteAllText(memdiv, "1000 3000 4096");
            Environment.SetEnvironmentVariable("COREDLL_MEMDIV", memdiv);
            File.WriteAllText(Path.Combine(FileSystem.UserStoragePath, "src.txt"), "data");
            // The second argument is the platform list that %PLATFORMS% expands to in ECHO.
            MagellanShell shell = new MagellanShell("unused", "Magellan,WilsonRF");

            // Lines starting with # give no debug output. %USERDATA% and %TEMP% expand to
            // UserStoragePath and TempPath, and FCOPY must create the missing "sub" folder, as the
            // asserts below check.
            string debug = Run(shell, root,
                "# a remark",
                "ECHO on %PLATFORMS%",
                "PNUM N1",
                "PDES Handheld Analyzer",
                @"FCOPY %USERDATA%\src.txt %TEMP%\sub\copied.txt",
                @"FDEL %USERDATA%\src.txt",
                "SYSMEMDIV 40");

            Assert.Contains("Echo: on Magellan,WilsonRF", debug);
            Assert.DoesNotContain("remark", debug);
            Assert.Equal("data", File.ReadAllText(Path.Combine(FileSystem.TempPath, "sub", "copied.txt")));
            Assert.False(File.Exists(Path.Combine(FileSystem.UserStoragePath, "src.txt")));
            Assert.Equal("1600 2400 4096", File.ReadAllText(memdiv).Trim());
            // PNUM and PDES fill the two descriptor entries. They are trimmed so that padding
            // around the stored text doesn't affect the comparison.
            Assert.Equal(new[] { "N1", "Handheld Analyzer" }, Array.ConvertAll((string[])Field(Field(shell, "m_KeysightSplash"), "m_ProductDescriptor"), text => text.Trim()));
            Environment.SetEnvironmentVariable("COREDLL_MEMDIV", null);
        }

        [Fact]
        public void ConditionsRunOrSkipAndUnknownCommandsAreSyntaxErrors()
        {
            string root = NewRoot("ss_if");
            MagellanShell shell = new MagellanShell("unused", "Magellan");

            // IF_1 runs the rest of its line only when the file exists, and IF_0 only when it
            // doesn't. start.txt is the script being run, so it always exists under %ROOT%.
            string debug = Run(shell, root,
                @"IF_1 %ROOT%\start.txt ECHO one",
                @"IF_1 %ROOT%\none.txt ECHO two",
                @"IF_0 %ROOT%\none.txt ECHO three",
                @"IF_0 %ROOT%\start.txt ECHO four",
                "ECHOO five");

            Assert.Contains("Echo: one", debug);
            Assert.DoesNotContain("Echo: two", debug);
            Assert.Contains("Echo: three", debug);
            // A skipped IF_0 logs "SKIP:IF_0". The misspelled ECHOO logs "Syntax Error" with the
            // offending line on the next debug line.
            Assert.Contains("SKIP:IF_0", debug);
            Assert.Contains("Syntax Error\n ->ECHOO five", debug);
        }

        [Fact]
        public void CommandLinesGoToTheShellAsItsArguments()
        {
            string root = NewRoot("ss_cmd");
            MagellanShell shell = new MagellanShell("unused", "Magellan");

            // The rest of each line is passed to cmd.exe /c as its arguments. The asserts expect
            // that path not to start on the test host, so each command logs "Error executing" with
            // its arguments.
            string debug = Run(shell, root, "FGCMD echo hi", "BGCMD dir");

            Assert.Contains(@"Execute: \Windows\cmd.exe /c echo hi", debug);
            Assert.Contains("Error executing echo hi", debug);
            Assert.Contains("Error executing dir", debug);
        }

        [Fact]
        public void ExitOneFromAForegroundProgramClosesTheShell()
        {
            string root = NewRoot("ss_exit");
            File.WriteAllText(Path.Combine(root, "exit0.sh"), "exit 0");
            File.WriteAllText(Path.Combine(root, "exit1.sh"), "exit 1");
            MagellanShell shell = new MagellanShell("unused", "Magellan");

            // FGEXE_EXIT1 runs a program in the foreground. Exit code 0 leaves the shell open, and
            // a program that doesn't exist only logs an error.
            string debug = Run(shell, root, @"FGEXE_EXIT1 /bin/sh %ROOT%\exit0.sh", "FGEXE /no/such/program");
            Assert.Contains("Exit Code=0", debug);
            Assert.Contains("Error executing /no/such/program", debug);
            Assert.False(shell.IsDisposed);

            // The same shell runs a second script, and this time exit code 1 disposes it.
            Assert.Contains("Exit Code=1", Run(shell, root, @"FGEXE_EXIT1 /bin/sh %ROOT%\exit1.sh"));
            Assert.True(shell.IsDisposed);
        }
    }
}
