/*
 * Declares a class with twelve private static Matrix fields, shared by every instance.
 */
using MathNet.Numerics.LinearAlgebra;

public class HartiganClass
{
    private static Matrix N;
    private static Matrix Ha;
    private static Matrix labels;
    private static Matrix temp;
    private static Matrix st;
    private static Matrix sw;
    private static Matrix sb;
    private static Matrix cintra;
    private static Matrix cinter;
    private static Matrix ssw;
    private static Matrix sswprev;
    private static Matrix c;
    /// <summary>
    /// The empty constructor leaves every static field at its default value.
    /// </summary>
    public HartiganClass() { }
}
