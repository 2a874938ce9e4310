namespace Agilent.CYVOTOR.FoxScript
{
    using System.Collections.Generic;
    using System;

    public abstract class BaseScope : Scope
    {
        /// <summary>
        /// The enclosing scope.
        /// This is usually the enclosing function's scope.
        /// </summary>
        private Scope m_enclosingScope;

        public void Clear()
        {
            symbols.Clear();
        }

        public virtual string GetScopeName()
        {
            throw new Exception("BaseScope GetScopeName should never be called");
        }

        /// <summary>
        /// Get the enclosing scope.
        /// </summary>
        /// <returns>Enclosing scope</returns>
        public Scope ParentScope
        {
            get
            {
                return GetEnclosingScope();
            }
        }

        /// <summary>
        /// Get the enclosing scope.
        /// </summary>
        /// <returns>Enclosing scope</returns>
        public Scope GetEnclosingScope()
        {
            return m_enclosingScope;
        }

        private Dictionary<string, Symbol> symbols = new Dictionary<string, Symbol>();

        public BaseScope(Scope parent)
        {
            m_enclosingScope = parent;
        }

        private BaseScope()
        {
            // private default will prevent default constructor generation
        }

        /// <summary>
        /// Resolve to get a symbol.  Searches the current scope (symbols Dictionary) and
        /// the enclosing scope if not found.  Will return null if the symbol is
        /// not found.
        /// </summary>
        /// <param name="name">Symbol name</param>
        /// <returns>Resolved Symbol</returns>
        public Symbol Resolve(string name)
        {
            Symbol s = null;
            if (symbols.TryGetValue(name, out s))
            {
                return s;
            }

            // if not here, check any enclosing scope
            if (ParentScope != null) // Function scopes have enclosing scopes
            {
                return ParentScope.Resolve(name);
            }
            return null; // null means not found
        }

        /// <summary>
        /// Define a symbol and put it into our dictionary.
        /// </summary>
        /// <param name="sym">Symbol to add</param>
        public void Define(Symbol sym)
        {
            symbols.Add(sym.Name, sym);
            sym.Scope = this;  // track the scope in each symbol
        }
    }
}
