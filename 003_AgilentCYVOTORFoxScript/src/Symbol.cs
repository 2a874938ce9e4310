using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;


namespace Agilent.CYVOTOR.FoxScript
{
    public class Symbol
    {
        public string Name
        {
            get;
            private set;
        }

        public Scope Scope
        {
            get;
            set;
        }

        /// <summary>
        /// Public, Protected, or Private
        /// </summary>
        public Visibility Visibility
        {
            get;
            set;
        }

        public Symbol(string name)
        {
            Name = name;
            Visibility = FoxScript.Visibility.PUBLIC;
        }

        public override string ToString()
        {
            string s = "";
            if (Scope != null)
            {
                s = Scope.GetScopeName() + ".";
            }
            return s + Name;
        }
    }

    /// <summary>
    /// A scoped symbol, which may have name but don't have to.  These are the
    /// function symbols (args are kept in a separate dictionary).
    /// </summary>
    public abstract class ScopedSymbol : Symbol, Scope
    {
        /// <summary>
        /// The enclosing scope.
        /// This is usually the enclosing function's scope.
        /// </summary>
        protected Scope m_EnclosingScope;

        public Scope GetEnclosingScope()
        {
            return m_EnclosingScope;
        }

        /// <summary>
        /// ScopedSymbol's need a symbol scope name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="enclosingScope"></param>
        public ScopedSymbol(string name, Scope enclosingScope)
            : base(name)
        {
            this.m_EnclosingScope = enclosingScope;
        }

        /// <summary>
        /// Return the scope name
        /// </summary>
        /// <returns></returns>
        public string GetScopeName()
        {
            return Name;
        }

        /// <summary>
        /// Force ScopedSymbol's to have a way to define local symbols.
        /// Symbols are put into the dictionary chosen by the subtype.
        /// </summary>
        /// <param name="symbol"></param>
        public void Define(Symbol symbol)
        {
            GetMembers().Add(symbol.Name, symbol);
            symbol.Scope = this;  // So we know where it is defined
        }

        /// <summary>
        /// Resolve to get a symbol.  Searches the current scope (symbols Dictionary) and
        /// the enclosing scope if not found.  Will return null if the symbol is
        /// not found.
        /// </summary>
        /// <param name="name">Symbol name</param>
        /// <returns>Resolved Symbol</returns>
        public virtual Symbol Resolve(string name)
        {
            Dictionary<string, Symbol> dictionary = GetMembers();
            Symbol s = null;

            //Attempt to resolve the symbol
            if (dictionary.TryGetValue(name, out s))
            {
                return s;
            }

            // if not here, check any enclosing scope
            if (m_EnclosingScope != null) // Function calls have enclosing scopes
            {
                return m_EnclosingScope.Resolve(name);
            }
            return null; // null means not found, must be built-in 
        }

        /// <summary>
        /// ScopedSymbol scopes override this
        /// </summary>
        /// <returns></returns>
        public abstract Dictionary<string, Symbol> GetMembers();
    }

    /// <summary>
    /// A scoped symbol type of function.  This scope has a dictionary of formal
    /// arguments for dispatch, and also has pointers to the function def (embedded
    /// within the function symbol), as well as the catch block.
    /// </summary>
    public class FunctionSymbol : ScopedSymbol
    {
        /// <summary>
        /// Parameter list for argument count checking on function call.
        /// </summary>
        public Dictionary<string, Symbol> FormalArgs
        {
            get;
            private set;
        }

        /// <summary>
        /// Point to the body of the function (all statements within the {} braces).
        /// This is used at runtime to jump into the body
        /// </summary>
        public FoxScriptAST BlockAST
        {
            get;
            set;
        }

        /// <summary>
        /// Point to the catch block (or null)
        /// </summary>
        public FoxScriptAST CatchAST
        {
            get;
            set;
        }

        /// <summary>
        /// Just stuff in the member variables and init the dict for args.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        public FunctionSymbol(string name, Scope parent)
            : base(name, parent)
        {
            FormalArgs = new Dictionary<string, Symbol>();
        }

        /// <summary>
        /// Function scopes return the formal args dict as their member dictionary
        /// </summary>
        /// <returns></returns>
        override public Dictionary<string, Symbol> GetMembers()
        {
            return FormalArgs;
        }

        /// <summary>
        /// Function scopes print out their name and (args).
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return Name + "(" + string.Join(", ", FormalArgs.Keys) + ")";
        }
    }
}
