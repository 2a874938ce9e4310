using System.Text;
using System.Xml.Serialization;

namespace Agilent.CYVOTOR.FoxScript
{
    public class ClassInstance : MemorySpace
    {
        public ClassSymbol def; // built from which StructSymbol?

        public ClassInstance(ClassSymbol structSym)
            : base(structSym.Name + " instance")
        {

            def = structSym;
        }

        public override string ToString()
        {
            StringBuilder leStrBuilder = new StringBuilder();
            leStrBuilder.Append("{");
            bool first = true;
            object obj;
            foreach (string fieldName in def.GetMembers().Keys)
            {
                members.TryGetValue(fieldName, out obj);
                if (!first)
                {
                    leStrBuilder.Append(", ");
                }
                else
                {
                    first = false;
                }
                leStrBuilder.Append(fieldName);
                leStrBuilder.Append('=');
                leStrBuilder.Append(obj);
            }
            leStrBuilder.Append("}");
            return leStrBuilder.ToString();
        }
    }
}
