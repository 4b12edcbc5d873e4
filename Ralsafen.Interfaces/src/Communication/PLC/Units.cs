/*
 * Explicit values 0, 1, 2, 4 and 8 are fixed, so reordering members keeps their numbers.
 */
namespace Ralsafen.Interfaces.Communication.PLC
{
    public enum Units
    {
        BOOL = 0,
        SINT = 1,
        INT = 2,
        DINT = 4,
        BIT64 = 8
    }
}
