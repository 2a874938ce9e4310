using System;

namespace Agilent.CYVOTOR.FoxScript
{
    // PURPOSE:
    //     Defines what it means to the system to be a scope. 
    //     Returns name of scope, enclosing scope definition,
    //     and also responsible for identifying resolution of symbols in the 
    //     scope and definitions for defining
    //

    public interface Scope
    {
        string GetScopeName();
        Scope GetEnclosingScope();
        void Define(Symbol symbol);
        Symbol Resolve(String name);
    }
}
