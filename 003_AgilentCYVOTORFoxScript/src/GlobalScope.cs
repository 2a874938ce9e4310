/*
 * Top-level symbol scope; its null parent makes BaseScope.Resolve stop searching here and return
 * null.
 */
namespace Agilent.CYVOTOR.FoxScript
{
    public class GlobalScope : BaseScope
    {
        public GlobalScope()
            : base(null)
        {
            // No enclosing parent
        }
        public override string GetScopeName()
        {
            // Symbol.ToString prints symbols defined here as "global.name".
            return "global";
        }
    }
}
