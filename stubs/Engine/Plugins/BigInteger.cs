// Stand-in for the big-integer script the game was built with: the scripts build it from strings
// (new BigInteger("0")), which System.Numerics.BigInteger has no constructor for. Every operation
// hands on to System.Numerics.BigInteger. Global namespace, so it is the one the scripts see.
using System.Globalization;
using Numeric = System.Numerics.BigInteger;

public readonly struct BigInteger : System.IComparable<BigInteger>, System.IEquatable<BigInteger>
{
    readonly Numeric v;

    BigInteger(Numeric value) { v = value; }
    public BigInteger(int value) { v = value; }
    public BigInteger(double value) { v = new Numeric(value); }
    public BigInteger(string value) { v = Numeric.Parse(value, CultureInfo.InvariantCulture); }

    public static BigInteger Parse(string s) { return new BigInteger(s); }
    public static bool TryParse(string s, out BigInteger result)
    {
        bool ok = Numeric.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out Numeric n);
        result = new BigInteger(n);
        return ok;
    }

    public static implicit operator BigInteger(int value) { return new BigInteger(value); }
    public static explicit operator int(BigInteger value) { return (int)value.v; }
    public static explicit operator float(BigInteger value) { return (float)value.v; }

    public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.v + b.v); }
    public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.v * b.v); }
    public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.v / b.v); }
    public static BigInteger operator %(BigInteger a, BigInteger b) { return new BigInteger(a.v % b.v); }
    public static BigInteger operator -(BigInteger a) { return new BigInteger(-a.v); }
    public static BigInteger operator --(BigInteger a) { return new BigInteger(a.v - 1); }
    public static bool operator ==(BigInteger a, BigInteger b) { return a.v == b.v; }
    public static bool operator !=(BigInteger a, BigInteger b) { return a.v != b.v; }
    public static bool operator <(BigInteger a, BigInteger b) { return a.v < b.v; }
    public static bool operator >(BigInteger a, BigInteger b) { return a.v > b.v; }
    public static bool operator <=(BigInteger a, BigInteger b) { return a.v <= b.v; }
    public static bool operator >=(BigInteger a, BigInteger b) { return a.v >= b.v; }

    public int CompareTo(BigInteger other) { return v.CompareTo(other.v); }
    public bool Equals(BigInteger other) { return v == other.v; }
    public override bool Equals(object obj) { return obj is BigInteger b && Equals(b); }
    public override int GetHashCode() { return v.GetHashCode(); }
    public override string ToString() { return v.ToString(CultureInfo.InvariantCulture); }
}
