/*
 * Prefix values step by three from -21 to 24 and skip 0; UnitTypeSystem offers SI, US, or both
 * together.
 */
namespace Obmedor.Core.Unit
{
    public enum UnitPrefixEnum
    {
        z = -21,
        a = -18,
        f = -15,
        p = -12,
        n = -9,
        u = -6,
        m = -3,
        k = 3,
        M = 6,
        G = 9,
        T = 12,
        P = 15,
        E = 18,
        Z = 21,
        Y = 24
    }

    public enum UnitTypeSystem
    {
        SI,
        US,
        SI_US
    }
}
