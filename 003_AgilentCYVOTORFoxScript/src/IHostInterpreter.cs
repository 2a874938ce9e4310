using System.Collections.Generic;

// This interface is an adapter to FoxScript.   It is used to provide
// extensions in the form of functions callable in the script,
// and a place to store state that should be accessible during
// the evaluation of the FoxScript.  The HostInterpreter is accessible
// as Interpreter.HostInterpreter from within all these functions.

// Extensions are simple C# methods.  The signature is:
// object EvalAST(FoxScriptAST ast)
// Where the return value is a FoxScript value (not a .NET value type)
// and the paramaters are a FoxScript AST.

namespace Agilent.CYVOTOR.FoxScript
{
    public interface IHostInterpreter
    {
        object EvalAST(FoxScriptAST ast);

        bool TestMode { get; set; }

        ScriptEngine Engine { get; set;}

        Dictionary<string, byte[]> Resources { get; set;}

    }
}
