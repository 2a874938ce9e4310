using System.Collections.Generic;

namespace Agilent.CYVOTOR.FoxScript
{
    /// <summary>
    /// This class is used for making sandbox FoxScript engine in Unit Testing.
    /// </summary>
    public class NullHostInterpreter : IHostInterpreter
    {
        public object EvalAST(FoxScriptAST ast)
        {
            return null;
        }
        public bool TestMode { get; set; }
        public ScriptEngine Engine { get; set; }

        public Dictionary<string, byte[]> Resources { get; set; }
    }
}
