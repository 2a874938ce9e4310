/*
 * Owns one Interpreter and wires the listener and the host to it in both directions. It runs
 * either a parsed tree or script text, and it turns any failure into returned text instead of
 * throwing. ExecuteCallback reuses the same interpreter to call one named function. TestMode and
 * ForeignGlobal pass straight through to the interpreter. After Cleanup the interpreter is gone,
 * so every later call that touches it fails.
 */
using System;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Agilent.FieldFox.Utility;

namespace Agilent.CYVOTOR.FoxScript
{
    public class ScriptEngine
    {
        public Interpreter TheInterpreter { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Objects registered by the host through RegisterGlobal. They are kept apart from the
        /// interpreter's named globals and are emptied at the start of every ExecuteCallback.
        /// </summary>
        public List<object> Globals = new List<object>();

        /// <summary>
        /// A null value removes the name from the interpreter's globals instead of storing null.
        /// </summary>
        public void ForeignGlobal(string name, object value)
        {
            if (value == null)
            {
                TheInterpreter.globals.Remove(name);                
            }
            else
            {
                TheInterpreter.globals.Put(name, value);
            }
        }

        public void RegisterGlobal(object globalObj)
        {
            Globals.Add(globalObj);
        }

        /// <summary>
        /// hostInterpreter must be non-null because its Engine is set here. TestMode is assigned
        /// only after TheInterpreter exists, because the property forwards to it.
        /// </summary>
        public ScriptEngine(IInterpreterListener listener, IHostInterpreter hostInterpreter, string name) 
        {
            TheInterpreter = new Interpreter();
            TheInterpreter.listener = listener;
            TheInterpreter.HostInterpreter = hostInterpreter;
            TheInterpreter.Engine = this;
            TheInterpreter.HostInterpreter.Engine = this;

            TestMode = false;
            Name = name;
        }

        /// <summary>
        /// Leaves the engine unusable, because TheInterpreter and Globals become null, so
        /// RegisterGlobal, TestMode and the run methods fail afterwards.
        /// </summary>
        public void Cleanup()
        {
            TheInterpreter.listener = null;
            TheInterpreter.globals.Clear();
            TheInterpreter.globals = null;
            TheInterpreter.GlobalScope.Clear();
            TheInterpreter.GlobalScope = null;
            TheInterpreter = null;
            Globals.RemoveRange(0, Globals.Count);
            Globals = null;
        }

        /// <summary>
        /// Executes an already parsed script tree and returns its result as text.
        /// </summary>
        public string RunAST(FoxScriptAST ast)
        {
            string result = "";
            try
            {
                object value = TheInterpreter.Execute(ast);
                if (value == null)
                {
                    result = "";
                }
                else if (value is string)
                {
                    result = (string)value;
                }
                else
                {
                    result = value.ToString();
                }

            }
            catch (Exception e)
            {
                // Any exception becomes the returned text, so the return value alone cannot tell
                // an error message from a script result.
                return e.Message;
            }
            return result;
        }

        public bool TestMode
        {
            get
            {
                return TheInterpreter.TestMode;
            }
            set
            {
                TheInterpreter.TestMode = value;
            }
        }

        /// <summary>
        /// Blocking function for consumption by a host.   Deliberately called RunScriptStringBlocking
        /// to drive home the point that it does not defer to background threads, 
        /// or implicitly defer UI updates from commands executed within.  
        /// It blocks until the script is done.
        /// </summary>
        /// <param name="returnResult">return value of script is output to this param</param>
        public string RunScriptStringBlocking(string theScript, bool initialize, out object returnResult)
        {
            string result = "";
            // returnResult stays null whenever interp throws.
            returnResult = null;
            try
            {
                ANTLRStringStream scriptStream = new ANTLRStringStream(theScript);
                returnResult = TheInterpreter.interp(scriptStream, initialize);
                // The output is the listener messages, then the interpreter's OutputBuffer, each
                // followed by a newline only when the text so far is non-empty. For example, no
                // messages and output "5" yield "5" plus one newline, and both empty yield "".
                result = TheInterpreter.listener.GetMessages();
                if (result != "") result += Environment.NewLine;
                result += TheInterpreter.OutputBuffer;
                if (result != "") result += Environment.NewLine;
            }
            catch (RewriteEmptyStreamException)
            {
                // Catch clauses are tried most specific first. The two rewrite exceptions get a
                // parser hint and any other exception adds its message. Each one prepends messages
                // and output with unconditional newlines.
                result = result + TheInterpreter.listener.GetMessages() + Environment.NewLine + TheInterpreter.OutputBuffer + Environment.NewLine;
                result += "Parsing error, ran out of input, possibly due to mismatched quotes or begin/end statements" + Environment.NewLine;
            }
            catch (RewriteEarlyExitException)
            {
                result = result + TheInterpreter.listener.GetMessages() + Environment.NewLine + TheInterpreter.OutputBuffer + Environment.NewLine;
                result += "Parsing error, ran out of input, possibly due to a function with no statements." + Environment.NewLine;
            }
            catch (Exception e)
            {
                result = result + TheInterpreter.listener.GetMessages() + Environment.NewLine + TheInterpreter.OutputBuffer + Environment.NewLine;
                result += e.Message;
            }
            return result;
        }

        /// <summary>
        /// Execute a callback function in a running script..  This is different 
        /// from RunScript in that it uses the existing Intereter Object, 
        /// </summary>
        public string ExecuteCallback(string functionName, SerializableArrayList param)
        {
            string result = "";
            if (Globals != null)
            {
                Globals.Clear();
            }
            try
            {
                // The result order here is the callback's return text, then listener messages,
                // then OutputBuffer, unlike RunScriptStringBlocking, which puts messages first.
                result = TheInterpreter.ExecuteCallbackFunction(functionName, param);
                if (result != "") result += Environment.NewLine;
                result += TheInterpreter.listener.GetMessages();
                if (result != "") result += Environment.NewLine;
                result += TheInterpreter.OutputBuffer;
                if (result != "") result += Environment.NewLine;
            }
            catch (Exception e)
            {
                // The exception's message is appended to whatever part of the result was already
                // built.
                result += e.Message;
            }
            return result;
        }
    }
}
