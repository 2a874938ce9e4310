using System;

namespace Agilent.CYVOTOR.FoxScript
{
    // PURPOSE:
    //    Responsible for maintaining symbol definitions for all interpretable variables FoxScript
    //    This is the top level parent for all other symbol definitions, making it
    //    useful as a container of types and a lookup mechanism for interpreter
    //    types. This can of course be extended to include other values such as
    //    binary etc. depending upon goals, and will likely need to be extended
    //    depending upon final goal.
    //
    // PUBLIC INTERFACE:
    //
    //    VariableSymbol(string name) :
    //        name : variable name
    //            purpose: Constructor for newly created variables to be added to their scope
    //

    class VariableSymbol : Symbol
    {
        #region Constructors
        public VariableSymbol(String name)
            : base(name)
        {
        }
        #endregion
    }
}
