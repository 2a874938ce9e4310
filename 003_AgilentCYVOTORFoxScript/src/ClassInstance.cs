/*
 * Holds the runtime state of one script class instance as a memory space named after the class
 * plus " instance", and prints it in the form {name=value, ...}.
 */
using System.Text;
using System.Xml.Serialization;

namespace Agilent.CYVOTOR.FoxScript
{
    public class ClassInstance : MemorySpace
    {
        public ClassSymbol def; // the class this is an instance of

        public ClassInstance(ClassSymbol classSymbol)
            : base(classSymbol.Name + " instance")
        {

            def = classSymbol;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            bool first = true;
            object value;
            // Walks the class's declared member names rather than the stored values, so a declared
            // name whose lookup finds nothing still prints, as "name=" with nothing after it,
            // because value stays null and Append(null) adds no text.
            foreach (string fieldName in def.GetMembers().Keys)
            {
                members.TryGetValue(fieldName, out value);
                if (!first)
                {
                    builder.Append(", ");
                }
                else
                {
                    first = false;
                }
                builder.Append(fieldName);
                builder.Append('=');
                builder.Append(value);
            }
            builder.Append("}");
            return builder.ToString();
        }
    }
}
