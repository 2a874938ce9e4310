/*
 * Enum of the two visibility levels, PUBLIC and PRIVATE.
 */
namespace Agilent.CYVOTOR.FoxScript
{
    public enum Visibility {PUBLIC, PRIVATE}
}
