/*
 * Exception that carries a script value in its public value field.
 */
using System;

namespace Agilent.CYVOTOR.FoxScript
{
    public class ReturnValue : Exception
    {
       public object value;
       public ReturnValue() : base("Return Value Exception") { }
    }
}
