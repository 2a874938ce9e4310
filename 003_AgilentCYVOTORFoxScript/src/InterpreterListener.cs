/*
 * Collects error text and informational text in two string buffers, one line per call, and writes
 * the error buffer to the console on request. Trace calls are accepted and discarded, and GetTrace
 * always returns an empty string.
 */
using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Agilent.FieldFox.Utility;

namespace Agilent.CYVOTOR.FoxScript
{
	public class InterpreterListener : IInterpreterListener{
    
		/// <summary>
		/// Both buffers start as null, and only Clear resets ErrorBuffer, so GetMessages returns
		/// null until Clear or an Error call runs. InformationalBuffer is never reset.
		/// </summary>
		public string ErrorBuffer{get; private set;}
        public string InformationalBuffer { get; private set;}

		public string GetMessages() 
		{
			return ErrorBuffer;
		}

        public string GetInformational()
        {
            return InformationalBuffer;
        }

        public void Informational(string msg)
        {
            InformationalBuffer += msg + Environment.NewLine;
        }

        public void Clear()
		{
            ErrorBuffer = "";
		}

		/// <summary>
		/// Info appends to ErrorBuffer exactly as Error(string) does, not to InformationalBuffer.
		/// </summary>
		public void Info(string msg)
		{
            ErrorBuffer += msg + Environment.NewLine;
		}

		public void Error(string msg)
		{
            ErrorBuffer += msg + Environment.NewLine;
        }

		public void Error(string msg, Exception e)
		{
            ErrorBuffer += msg + Environment.NewLine;
            ErrorBuffer += "   " + e.Message + Environment.NewLine;
		}

		/// <summary>
		/// The line number comes from the tree's token, so both ast and its Token must be non-null.
		/// </summary>
		public void Error(string msg, CommonTree ast)
		{
            ErrorBuffer += "line " + ast.Token.Line  + ": " + msg + Environment.NewLine;
		}

       public void Error(string msg, int lineNumber)
       {
           ErrorBuffer += "line " + lineNumber + ": " + msg + Environment.NewLine;
       }

        public void PostMessage()
        {
            Console.Write(ErrorBuffer);
       }

        public void PostMessage(string addition)
        {
            Console.Write(ErrorBuffer + addition);
        }

        public void AddTrace(string trace)
        {
        }

        public string GetTrace()
        {
            return "";
        }
    }
}
