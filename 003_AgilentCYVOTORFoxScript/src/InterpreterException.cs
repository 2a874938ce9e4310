/*
 * Exception for interpreter errors; the wrapping constructor keeps only the inner exception's
 * message, not its type or stack trace.
 */
using System;

namespace Agilent.CYVOTOR.FoxScript
{
    public class InterpreterException : Exception
    {
        public InterpreterException(Exception e)
            : base(e.Message)
        {
        }

        public InterpreterException(string msg)
            : base(msg)
        {
        }
    }
}
