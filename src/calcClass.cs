/*
 * Adds two matrices, storing each sum in a field shared across calls.
 */
using MathNet.Numerics.LinearAlgebra;

public class calcClass
{
    static private Matrix x;

    public static Matrix calc(Matrix a, Matrix b)
    {
        x = a + b;
        return x;
    }
}
