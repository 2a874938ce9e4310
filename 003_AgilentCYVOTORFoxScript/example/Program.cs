using System;
using System.IO;
using Agilent.CYVOTOR.FoxScript;

// Runs the FoxScript script in the file named on the command line and prints what it
// printed, the messages the interpreter reported, and the value the script ended with.
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: FoxScriptExample.exe <script file>");
            return 2;
        }
        var listener = new InterpreterListener();
        var engine = new ScriptEngine(listener, new NullHostInterpreter(), Path.GetFileName(args[0]));
        object result;
        string messages = engine.RunScriptStringBlocking(File.ReadAllText(args[0]), true, out result);
        Console.Write(listener.GetInformational());
        Console.Write(messages);
        Console.WriteLine("result: " + result);
        return listener.GetMessages() == "" ? 0 : 1;
    }
}
