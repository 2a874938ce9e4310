/*
 * Describes a script class as a scope that keeps the members defined on it in fields and the
 * functions it inherits in baseFields. AddBase looks the base class up in the enclosing scope and
 * copies its members in, so it has to run before anything relies on the inherited names. Resolve
 * searches fields, then baseFields, then the enclosing scopes. ResolveMember stops after the first
 * two, so it finds only members of the class itself.
 */
using System;
using System.Collections.Generic;

namespace Agilent.CYVOTOR.FoxScript
{
    public class ClassSymbol : ScopedSymbol 
    {
        private ClassSymbol m_baseClass;
        private Dictionary<String, Symbol> fields = new Dictionary<string, Symbol>(); // string -> VariableSymbol
        private Dictionary<String, Symbol> baseFields = new Dictionary<string, Symbol>();  // string -> VariableSymbol

        #region Constructor
        public ClassSymbol(string name, Scope parent)
            : base(name, parent)
        {
        }
        #endregion

        #region Methods

        #region override
        public override Symbol Resolve(String name)
        {
            Dictionary<string, Symbol> members = GetMembers();
            Symbol s = null;
            if (members.TryGetValue(name, out s))
            {
                return s;
            }

            if (baseFields.TryGetValue(name, out s))
            {
                return s;
            }

            if (m_EnclosingScope != null)
            {
                return m_EnclosingScope.Resolve(name);
            }

            return null;
        }


        public Symbol ResolveMember(string name)
        {
            Symbol s = null;
            if (fields.ContainsKey(name))
            {
                fields.TryGetValue(name, out s);
                return s;
            }
            if (baseFields.ContainsKey(name))
            {
                baseFields.TryGetValue(name, out s);
                return s;
            }
            return null;
        }

        public override Dictionary<string, Symbol> GetMembers()
        {
            return fields;
        }

        #endregion

        /// <summary>
        /// Only variables and functions of the base are taken over, and any other symbol kind is
        /// skipped. Dictionary.Add throws ArgumentException if a copied name is already present,
        /// for example when AddBase runs twice on the same class.
        /// </summary>
        public void AddBase(string baseClass)
        {
            Symbol baseSymbol = GetEnclosingScope().Resolve(baseClass);
            if (baseSymbol is ClassSymbol)
            {
                m_baseClass = baseSymbol as ClassSymbol;
                foreach (Symbol s in ((ClassSymbol)baseSymbol).GetMembers().Values)
                {
                    if (s is VariableSymbol)
                    {
                        string name = s.Name;
                        // Each inherited variable gets a new VariableSymbol of the same name, so
                        // the derived class owns its own slot rather than sharing the base's
                        // symbol object.
                        fields.Add(name, new VariableSymbol(name));
                    }
                    else if (s is FunctionSymbol)
                    {
                        baseFields.Add(s.Name, s);
                    }
                }
            }
            else
            {
                throw new Exception("Base class not defined:" + baseClass);
            }
        }

        #region override
        public override string ToString()
        {
            return "struct " + Name + ":{" + string.Join(", ", fields.Keys) + "}";
        }

        #endregion

        #endregion
    }
}
