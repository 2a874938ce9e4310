/*
 * Runs FoxScript source through one ScriptEngine with a NullHostInterpreter and checks the final
 * value, the printed text (GetInformational) and the error text (GetMessages). The engine and
 * listener are per test instance. A later Run with initialize false therefore sees the globals and
 * functions an earlier run left. Run returns the result's ToString, or null.
 */
using System.Globalization;
using System.Threading;
using Agilent.CYVOTOR.FoxScript;
using Agilent.CYVOTOR.Utility;
using Xunit;

namespace FoxScript.Tests
{
    public class ScriptTests
    {
        /// <summary>
        /// The listener is created before the engine, which is given it to report into.
        /// </summary>
        private readonly InterpreterListener listener = new InterpreterListener();
        private readonly ScriptEngine engine;

        public ScriptTests()
        {
            engine = new ScriptEngine(listener, new NullHostInterpreter(), "test");
        }

        // Scripts are written with the instrument's CR LF line ends, which the grammar's NL token needs.
        private string Run(bool initialize, params string[] lines)
        {
            object result;
            // Lines are joined with CR LF, and one more is appended so the last statement ends
            // like the others. The returned message text is dropped; errors are read from the
            // listener.
            engine.RunScriptStringBlocking(string.Join("\r\n", lines) + "\r\n", initialize, out result);
            // A script stopped by a syntax error leaves result null, as one of the tests checks.
            return result == null ? null : result.ToString();
        }

        private string Run(params string[] lines)
        {
            return Run(true, lines);
        }

        [Fact]
        public void RunsFunctionsClassesAndLoopsAndGivesTheLastValue()
        {
            // Trace: p.x = 3 and p.y = 4, so total = 9 + 16 = 25, and the last statement,
            // square(25), gives 625.
            string result = Run(
                "class Point {", "  x,", "  y", "}",
                "def square(n) {", "  return n * n;", "}",
                "p = new Point;", "p.x = 3;", "p.y = 4;",
                "i = 0;", "while (i < 3) {", "  print \"i = \" + i.ToString();", "  i = i + 1;", "}",
                "total = square(p.x) + square(p.y);",
                "square(total);");
            Assert.Equal("625", result);
            Assert.Equal("", listener.GetMessages());
            Assert.Contains("i = 2", listener.GetInformational());
        }

        [Fact]
        public void FunctionsWriteGlobalsButTheirLocalsStayInside()
        {
            // f sets the global g to 10 before it returns 3, so r = 3 + 10 = 13. loc is unknown
            // once f has returned.
            Run("g = 1;", "def f() {", "  g = 10;", "  loc = 3;", "  return loc;", "}", "r = f() + g;", "print r;", "print loc;");
            Assert.Contains("13", listener.GetInformational());
            Assert.Contains("Variable not defined loc", listener.GetMessages());
        }

        [Fact]
        public void InstancesKeepTheirOwnFieldsAndInheritTheBaseClass()
        {
            // x.v = 1 and y.v = 2 give 1 * 10 + 2 = 12, so instances do not share fields. B
            // inherits a and geta from A, so 5 + 6 = 11.
            Assert.Equal("12", Run("class A {", "  v", "}", "x = new A;", "y = new A;", "x.v = 1;", "y.v = 2;", "r = x.v * 10 + y.v;", "r.ToString();"));
            Assert.Equal("11", Run("class A {", "  a,", "  def geta() {", "    return a;", "  }", "}", "class B : A {", "  b", "}",
                "x = new B;", "x.a = 5;", "x.b = 6;", "r = x.geta() + x.b;", "r.ToString();"));
        }

        [Fact]
        public void PrivateFieldsAreReadOnlyFromTheirMethodsAndMissingFieldsAreReported()
        {
            // gets() printing 5 shows that the outside assignment took effect. The private-field
            // message is expected among the errors.
            Run("class A {", "  private s,", "  def gets() {", "    return s;", "  }", "}", "x = new A;", "x.s = 5;", "print x.gets();", "r = x.s;");
            Assert.StartsWith("5", listener.GetInformational());
            Assert.Contains("Cannot access private s field", listener.GetMessages());

            Run("class A {", "  p", "}", "x = new A;", "r = x.q;");
            // Errors carry the script line number: the fifth line is r = x.q.
            Assert.Contains("line 5: A instance has no q field", listener.GetMessages());
        }

        [Fact]
        public void ReturnLeavesTheFunctionAtOnceAndRecursionUnwinds()
        {
            // f(5) returns 1 before the print, and f(1) prints "after" and returns 2. So r = 1 *
            // 10 + 2 = 12, and "after" is printed only once.
            Assert.Equal("12", Run("def f(n) {", "  if (n > 2) {", "    return 1;", "  }", "  print \"after\";", "  return 2;", "}", "r = f(5) * 10 + f(1);", "r.ToString();"));
            Assert.Equal("after", listener.GetInformational().Trim());
            // fact(5) unwinds to 5 * 4 * 3 * 2 * 1 = 120.
            Assert.Equal("120", Run("def fact(n) {", "  if (n < 2) {", "    return 1;", "  }", "  return n * fact(n - 1);", "}", "fact(5);"));
        }

        [Fact]
        public void SyntaxErrorsStopTheScriptBeforeItRunsAndUnknownNamesAreReported()
        {
            // The first line is valid, yet nothing is printed, so the whole script is parsed
            // before any statement runs.
            Assert.Null(Run("print \"never\";", "y = (x + ;"));
            Assert.Contains("line 2: parser:no viable alternative at input ';'", listener.GetMessages());
            Assert.True(string.IsNullOrEmpty(listener.GetInformational()));

            Run("nosuch(1);");
            Assert.Contains("line 1: Function or variable \"nosuch\" not defined", listener.GetMessages());
        }

        [Fact]
        public void CallbacksAndForeignGlobalsWorkOnTheLoadedScript()
        {
            // A callback gets its argument list as its one parameter.
            Run("count = 0;", "def onTick(args) {", "  count = count + 5;", "}");
            SerializableArrayList args = new SerializableArrayList();
            // onTick adds 5 to count, taking it from 0 to 5. step is then set from C# to 2, and a
            // run with initialize false keeps both values, giving 7.
            engine.ExecuteCallback("onTick", args);
            engine.ForeignGlobal("step", 2);
            Assert.Equal("7", Run(false, "r = count + step;", "r.ToString();"));
            // An unknown callback name is reported in the returned string, not thrown.
            Assert.StartsWith("Callback function doesn't exist: nothing", engine.ExecuteCallback("nothing", args));
        }

        [Fact]
        public void SwitchRunsEachOfItsCasesEveryTimeItRuns()
        {
            // i takes the values 0, 1 and 2, and each pass prints the case equal to i. The output
            // is therefore zero, one, two, in that order, with no errors.
            Run("i = 0;", "while (i < 3) {", "  switch (i) {", "    case (0) {", "      print \"zero\";", "    }",
                "    case (1) {", "      print \"one\";", "    }", "    case (2) {", "      print \"two\";", "    }", "  }", "  i = i + 1;", "}");
            Assert.Equal("", listener.GetMessages());
            Assert.Equal(new[] { "zero", "one", "two" }, listener.GetInformational().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void WrongArgumentCountsAreReportedAndTheScriptGoesOnInItsOwnSpace()
        {
            // f(1), g(5) and x.m() each call with the wrong number of arguments, yet the script
            // carries on: y = 3, z = 6.
            string result = Run("def f(a, b) {", "  return b;", "}", "def g() {", "  return 1;", "}",
                "class A {", "  v,", "  def m(a) {", "    return a;", "  }", "}", "x = new A;",
                "r = f(1);", "g(5);", "x.m();", "y = 3;", "z = y * 2;", "z.ToString();");
            Assert.Equal("6", result);
            Assert.Contains("function f argument list mismatch", listener.GetMessages());
            Assert.Contains("function m argument list mismatch", listener.GetMessages());
        }

        [Fact]
        public void MixedNumbersCompareAndComputeAndStringsTakeAnyIndex()
        {
            // a is set in one run and read in the next, together with c, which is given from C#.
            Run("a = 2;");
            engine.ForeignGlobal("c", new Complex(1, 2));
            // Trace: 2 == 2.0 gives True and != gives False. s[k + 1] is s[2], "c". "-5".ToInt()
            // gives -5. c + 1 = (2, 2), c * 0.5 = (0.5, 1) and 3 - c = (2, -2).
            Run(false, "b = 2.0;", "print a == b;", "print a != b;", "s = \"abc\";", "k = 1;", "print s[k + 1];",
                "n = \"-5\";", "print n.ToInt();", "print c + 1;", "print c * 0.5;", "print 3 - c;");
            Assert.Equal("", listener.GetMessages());
            Assert.Equal(new[] { "True", "False", "c", "-5", "(2, 2)", "(0.5, 1)", "(2, -2)" },
                listener.GetInformational().Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void DecimalLiteralsReadTheSameUnderAnyCulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator. The literal 1.5 must still read as
                // one and a half, and the result must come back as "2.5".
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("2.5", Run("x = 1.5 + 1;", "x.ToString();"));
            }
            finally
            {
                // The culture is restored so that later tests on this thread run under the culture
                // they expect.
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
