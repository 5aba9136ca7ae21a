// Stand-in for the Gress library's progress value, written from this app's calls.
namespace Gress;

/// <summary>
/// A progress value: <see cref="Value"/> from 0 to 100, <see cref="Fraction"/> from 0 to 1.
/// </summary>
public readonly record struct Percentage(double Value)
{
    public double Fraction => Value / 100.0;

    public static Percentage FromFraction(double fraction) => new(fraction * 100.0);

    public override string ToString() => $"{Value:0.#}%";
}
