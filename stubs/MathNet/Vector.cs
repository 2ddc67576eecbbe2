// Stand-in for Math.NET's old non-generic Vector (MathNet.Numerics.LinearAlgebra): only the
// members this library calls, written from its callers.
using System;

namespace MathNet.Numerics.LinearAlgebra
{
    /// <summary>
    /// A fixed-length array of doubles with subtraction, division by a scalar and a one-entry
    /// conversion from double.
    /// </summary>
    public class Vector
    {
        private readonly double[] v;

        public Vector(int n) { v = new double[n]; }

        public int Length { get { return v.Length; } }

        public double this[int i]
        {
            get { return v[i]; }
            set { v[i] = value; }
        }

        public static Vector operator /(Vector x, double d)
        {
            Vector r = new Vector(x.Length);
            for (int i = 0; i < x.Length; i++) r[i] = x[i] / d;
            return r;
        }

        public static Vector operator -(Vector x, Vector y)
        {
            if (x.Length != y.Length)
                throw new ArgumentException("Vector lengths must agree.");
            Vector r = new Vector(x.Length);
            for (int i = 0; i < x.Length; i++) r[i] = x[i] - y[i];
            return r;
        }

        /// <summary>A vector of one entry.</summary>
        public static implicit operator Vector(double x)
        {
            Vector r = new Vector(1);
            r[0] = x;
            return r;
        }
    }
}
