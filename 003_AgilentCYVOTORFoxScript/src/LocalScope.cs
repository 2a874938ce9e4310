/*
 * Local nested scope named "local"; lookup and definition come from BaseScope.
 */
namespace Agilent.CYVOTOR.FoxScript
{
    class LocalScope : BaseScope
    {
        public LocalScope(Scope parent): base(parent){}

        public override string GetScopeName()
        {
            return "local";
        }
    }
}
