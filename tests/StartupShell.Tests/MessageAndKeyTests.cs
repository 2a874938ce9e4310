/*
 * Drives the startup shell's hidden program class through reflection: tagged lines go in over a
 * TCP listener or straight to its Parse method, and keys go to private key handlers, after which
 * the tests read private fields of the shell and its splash control. NewProgramShell must run
 * first in each test, because the program's static handlers act on the shell and item collection
 * held in its static fields. The network tests connect on fixed local ports, write lines, and poll
 * until the QUIT tag disposes the shell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Agilent.FieldFox.Utility;
using StartupShell;
using Xunit;

namespace StartupShell.Tests
{
    public class MessageAndKeyTests
    {
        /// <summary>
        /// Covers both static and instance members, non-public, since every field and method
        /// reached this way is private or internal.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Looked up by name because the program class is not public.
        /// </summary>
        static readonly Type ProgramType = typeof(MagellanShell).Assembly.GetType("StartupShell.Program");

        static object Field(object owner, string name)
        {
            // GetField searches the runtime type of owner; private fields declared on base types
            // are not found this way.
            return owner.GetType().GetField(name, Hidden).GetValue(owner);
        }

        static MagellanShell NewProgramShell()
        {
            // Sets the storage root; the save test later reads SplashLog.txt from under it.
            FileSystem.InitPaths(Path.Combine(Path.GetTempPath(), "ss_msg"));
            MagellanShell shell = new MagellanShell("unused", "Magellan");
            ProgramType.GetField("mS", Hidden).SetValue(null, shell);
            // A fresh collection, so items added by earlier tests are gone.
            ProgramType.GetField("m_ItemCollection", Hidden).SetValue(null, new SSItemCollection());
            return shell;
        }

        static void Parse(string line)
        {
            ProgramType.GetMethod("Parse", Hidden).Invoke(null, new object[] { line });
        }

        static string DebugText(MagellanShell shell)
        {
            return string.Join("\n", (List<string>)Field(Field(shell, "m_KeysightSplash"), "m_DebugLines"));
        }

        [Fact]
        public void TagsSentToTheListenerDriveTheSplashUntilQuit()
        {
            MagellanShell shell = NewProgramShell();
            Type listenerType = ProgramType.Assembly.GetType("StartupShell.AllStreamsTcpListener");
            object listener = Activator.CreateInstance(listenerType, 13199);
            EventInfo readLine = listenerType.GetEvent("m_StreamsReadLine");
            readLine.AddEventHandler(listener, Delegate.CreateDelegate(readLine.EventHandlerType, ProgramType.GetMethod("OnScrollText", Hidden)));
            // Gives the listener time to start accepting before the client connects.
            Thread.Sleep(300);

            using (TcpClient client = new TcpClient("127.0.0.1", 13199))
            using (StreamWriter writer = new StreamWriter(client.GetStream()))
            {
                // Disposing the writer at the end of the block flushes the lines and closes the
                // connection.
                foreach (string line in new[] { "<TITLE=Boot/>", "<PNAME=N1/>", "<PDESC2=Hand,Held/>", "<PBAR=ON,42/>",
                    "<LOG=first/>", "<ITEM=ADD,fw,OK,Firmware/>", "<PBAR=ON/>", "plain text", "<QUIT/>" })
                    writer.WriteLine(line);
            }
            // Polls for up to 5 seconds (50 × 100 ms) for QUIT to dispose the shell.
            for (int wait = 0; wait < 50 && !shell.IsDisposed; wait++) Thread.Sleep(100);

            Assert.True(shell.IsDisposed);
            Assert.Equal("Boot", shell.Title);
            Assert.Equal(new[] { "N1", "Hand", "Held" }, (string[])Field(Field(shell, "m_KeysightSplash"), "m_ProductDescriptor"));
            // The second PBAR, without a number, left 42 in place.
            Assert.Equal(42, shell.ProgressBarValue);
            Assert.Equal(new[] { "first" }, shell.LogText);
            // LOG text goes both to the log and, prefixed, to the debug lines; untagged text lands
            // there verbatim.
            Assert.Contains("LOG: first\nplain text", DebugText(shell));
            SSItem item = ((SSItemCollection)ProgramType.GetField("m_ItemCollection", Hidden).GetValue(null))[0];
            // ADD takes id, status and description in that order.
            Assert.Equal("fw OK Firmware", item.id + " " + item.status + " " + item.description);
        }

        [Fact]
        public void TheListenerSkipsABusyPortAndHandsTagsToTheShownShellsThread()
        {
            MagellanShell shell = NewProgramShell();
            shell.Show();
            Type listenerType = ProgramType.Assembly.GetType("StartupShell.AllStreamsTcpListener");
            // Holding the port first makes the listener's constructor give up and leave its server
            // null.
            TcpListener busy = new TcpListener(Dns.GetHostEntry("localhost").AddressList[0], 13198);
            busy.Start();
            try
            {
                Assert.Null(Field(Activator.CreateInstance(listenerType, 13198), "m_TcpServer"));
            }
            finally
            {
                busy.Stop();
            }
            object listener = Activator.CreateInstance(listenerType, 13198);
            EventInfo readLine = listenerType.GetEvent("m_StreamsReadLine");
            readLine.AddEventHandler(listener, Delegate.CreateDelegate(readLine.EventHandlerType, ProgramType.GetMethod("OnScrollText", Hidden)));
            // With this on, touching a control from the listener's thread throws, so the title
            // change and disposal show the handler passes its work to the shell's UI thread;
            // DoEvents pumps the message queue so that work runs.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 13198))
                using (StreamWriter writer = new StreamWriter(client.GetStream()))
                {
                    writer.WriteLine("<TITLE=Shown/>");
                    writer.WriteLine("<QUIT/>");
                }
                for (int wait = 0; wait < 50 && !shell.IsDisposed; wait++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // This setting is static, so it is restored for other tests.
                Control.CheckForIllegalCrossThreadCalls = false;
            }

            Assert.True(shell.IsDisposed);
            Assert.Equal("Shown", shell.Title);
        }

        [Fact]
        public void TagRulesIgnoreWrongArgumentCountsAndSplitTheirValues()
        {
            MagellanShell shell = NewProgramShell();
            SSItemCollection items = (SSItemCollection)ProgramType.GetField("m_ItemCollection", Hidden).GetValue(null);

            // Tag names match regardless of case.
            Parse("<title=lower case/>");
            Parse("<PBAR=ON,7/>");
            // A non-numeric value and then a missing value are both ignored, so 7 stays.
            Parse("<PBAR=ON,seven/>");
            Parse("<PBAR=ON/>");
            // A value holding a second '=' is ignored, leaving no log text.
            Parse("<LOG=a=b/>");
            // PMSG splits at the colon, and the text after it becomes the main status.
            Parse("<PMSG=ON:status text/>");
            // a and b are added, b is updated to FAIL, the update for unknown z and the ADD with
            // too few fields are ignored, then a is removed, leaving b alone.
            Parse("<ITEM=ADD,a,,/>");
            Parse("<ITEM=ADD,b,,/>");
            Parse("<ITEM=UPD,b,FAIL,/>");
            Parse("<ITEM=UPD,z,FAIL,/>");
            Parse("<ITEM=ADD,c/>");
            Parse("<ITEM=RMV,a,,/>");
            // An unknown tag is dropped; a line without the closing "/>" is not a tag and is kept
            // only as debug text.
            Parse("<UNKNOWN=1/>");
            Parse("<TITLE=no end>");

            Assert.Equal("lower case", shell.Title);
            Assert.Equal(7, shell.ProgressBarValue);
            Assert.Null(shell.LogText);
            Assert.Equal("status text", shell.MainStatusText);
            Assert.Equal(1, items.Count);
            Assert.Equal("b FAIL", items[0].id + " " + items[0].status);
            Assert.Contains("<TITLE=no end>", DebugText(shell));
        }

        [Fact]
        public void KeysSwitchScrollSaveAndQuit()
        {
            MagellanShell shell = NewProgramShell();
            string panel = Path.Combine(Path.GetTempPath(), "ss_panel.txt");
            File.WriteAllText(panel, "2.5");
            Environment.SetEnvironmentVariable("FRONTPANEL_FILE", panel);
            shell.Show();
            // Showing places the shell at the primary screen's top-left corner.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Location, shell.Location);
            object splash = Field(shell, "m_KeysightSplash");
            for (int i = 0; i < 100; i++) shell.AddDebugLine("line " + i);
            MethodInfo keyDown = splash.GetType().GetMethod("KeysightSplashControl_KeyDown", Hidden);
            MethodInfo keyPress = typeof(MagellanShell).GetMethod("MagellanShell_KeyPress", Hidden);
            Func<int> top = () => (int)Field(splash, "m_CurrentDebugLineStart");
            Action<Keys> press = key => keyDown.Invoke(splash, new object[] { splash, new KeyEventArgs(key) });
            // After the lines are added this start is the view's end, the position End must return
            // to.
            int last = top();

            // Escape (27) turns the debug view on.
            keyPress.Invoke(shell, new object[] { shell, new KeyPressEventArgs((char)27) });
            Assert.True((bool)Field(splash, "m_ShowDebugOutput"));
            press(Keys.Home);
            Assert.Equal(0, top());
            press(Keys.Down);
            // Keys.Next is Page Down.
            press(Keys.Next);
            Assert.True(top() > 1);
            press(Keys.Up);
            press(Keys.PageUp);
            Assert.Equal(0, top());
            press(Keys.End);
            Assert.Equal(last, top());
            string log = Path.Combine(FileSystem.UserStoragePath, "SplashLog.txt");
            // Deleting the log first makes the content check prove that Ctrl+S wrote it.
            File.Delete(log);
            press(Keys.Control | Keys.S);
            Assert.Contains("line 99", File.ReadAllText(log));
            // 'q' closes and disposes the shell.
            keyPress.Invoke(shell, new object[] { shell, new KeyPressEventArgs('q') });
            Assert.True(shell.IsDisposed);
        }
    }
}
