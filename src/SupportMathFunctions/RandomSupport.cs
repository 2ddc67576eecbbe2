/*
 * Returns the values 1 to n, shuffled by Combinatorics.RandomShuffle, as an n-by-1 column matrix.
 */
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;


namespace SupportMathFunctions
{
    public class RandomSupport
    {
        public static Matrix RandomPermutation(int n)
        {
            Vector v = new Vector(n);
            for(int i =0;i<v.Length;i++)
            {
                // The values are 1-based, so callers subtract one to get a row index.
                v[i] = i + 1;
            }
            Combinatorics.RandomShuffle(v);
            Matrix m = new Matrix(n, 1);
            m.SetColumnVector(v, 0);
            return m;
        }
    }
}
