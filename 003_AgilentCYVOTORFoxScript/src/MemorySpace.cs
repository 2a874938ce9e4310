using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Agilent.CYVOTOR.FoxScript
{
    /// <summary>
    /// A simple memory space/scope, for evaluating symbols. It's a containing
    /// dictionary.
    /// </summary>
    [Serializable]
    public class MemorySpace
    {
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Make a copy of the base dictionary.  The type of the returned object
        /// is type object as SerializableDictionary is an internal type.  However,
        /// this "wrapper" object can be serialized and sent to other AppDomains
        /// and other machines.
        /// </summary>
        /// <returns></returns>
        public object ToDictionary()
        {
            return members.Copy();
        }

        /// <summary>
        /// Make a local copy for outgoing serialization
        /// </summary>
        protected SerializableDictionary members = new SerializableDictionary();

        public MemorySpace(string name)
        {
            Name = name;
        }
        public object Get(string id, out bool exists)
        {
            object o = null;
            exists = members.TryGetValue(id, out o);
            return o;
        }
        public void Put(string id, object value)
        {
            members[id] = value;
        }
        public void Remove(string id)
        {
            members.Remove(id);
        }
        public void Clear()
        {
            // must clean up the objects, if they are disposable
            foreach (KeyValuePair<string, object> kvp in members)
            {
                if (kvp.Value is IDisposable)
                    ((IDisposable)kvp.Value).Dispose();
            }
            members.Clear();
        }
        public override string ToString()
        {
            return Name + ":" + members.ToString();
        }
    }

    /// <summary>
    /// A memory space specific to function invocation.  It contains pairwise definitions
    /// of formal parameter name to value passed by the caller.
    /// </summary>
    public class FunctionSpace : MemorySpace
    {
        /// <summary>
        /// The symbol scope that defines the function we invoke.
        /// This lets us jump into the function as if we had replaced the
        /// FunctionInvocation node with the function body.
        /// </summary>
        public FunctionSymbol FunctionSymbol
        {
            get;
            private set;
        }

        /// <summary>
        /// Need an ordered list of the parameter names
        /// </summary>
        public List<string> Parameters
        {
            get;
            private set;
        }

        public FunctionSpace(FunctionSymbol function)
            : base(function.Name + " invocation")
        {
            Parameters = new List<string>();
            this.FunctionSymbol = function;
        }

        /// <summary>
        /// Add an argument to the list of parameters, so we keep them
        /// in order.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        public void AddParameter(string param, object value)
        {
            Parameters.Add(param);
            Put(param, value);
        }
    }
}
