// Stand-in for Math.NET's Combinatorics (MathNet.Numerics): only RandomShuffle, which this library
// calls. The empty Distributions namespace serves the files' using lines, which call nothing in it.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace MathNet.Numerics
{
    public static class Combinatorics
    {
        /// <summary>Shuffles the entries of v in place (Fisher-Yates).</summary>
        public static void RandomShuffle(Vector v)
        {
            for (int i = v.Length - 1; i > 0; i--)
            {
                int j = Random.Shared.Next(i + 1);
                double t = v[i];
                v[i] = v[j];
                v[j] = t;
            }
        }
    }
}

namespace MathNet.Numerics.Distributions
{
}
