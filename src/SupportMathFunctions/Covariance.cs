/*
 * Computes sample statistics (mean, variance with an n-1 denominator, standard deviation,
 * covariance) over vector elements. GetCovarianceMatrix applies GetCovariance to every pair of
 * matrix columns, treating each column as one variable.
 */
using System;

using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;


namespace SupportMathFunctions
{
    public class Covariance
    {
        public  static double GetAverage(Vector data)
        {
            int n = data.Length;
            // An empty vector is rejected here, so GetVariance and GetCovariance inherit the
            // check.
            if (n == 0) throw new Exception("No data");

            double sum = 0;
            for (int i = 0; i <data.Length; i++) sum += data[i];
            return sum / n;
        }
        public static double GetVariance(Vector data)
        {
            int n = data.Length;
            double ave = GetAverage(data);

            double sum = 0;
            for (int i = 0; i < data.Length; i++) sum += Math.Pow(data[i] - ave, 2);

            // For data {1, 2, 3}, the average is 2 and the squared deviations sum to 2, so this
            // returns 2 / 2 = 1. A single element gives 0 / 0, which is NaN.
            return sum / (n - 1);
        }
        public static double GetStdev(Vector data)
        {
            return Math.Sqrt(GetVariance(data));
        }
        /// <summary>
        /// Sample covariance with denominator n-1.
        /// </summary>
        public static double GetCovariance(Vector x, Vector y)
        {
            if (x.Length != y.Length) throw new Exception("Length of sources is different");
            double ave_x = GetAverage(x);
            double ave_y = GetAverage(y);
            int n = x.Length;

            double sum = 0;
            for (int i = 0; i < n; i++) sum += (x[i] - ave_x) * (y[i] - ave_y);
            // Dividing by n-1 matches GetVariance, so GetCovariance(x, x) equals GetVariance(x).
            sum = sum / (n - 1);
            return sum;
        }
        public static Matrix GetCovarianceMatrix(Matrix m)
        {
            // Entry (i, j) is the covariance of columns i and j. The result is square in the
            // column count and symmetric, with column variances on the diagonal; both halves are
            // computed separately.
            Matrix covar = new Matrix(m.ColumnCount, m.ColumnCount);
            for (int i = 0; i < m.ColumnCount; i++)
            {
                for (int j = 0; j < m.ColumnCount; j++)
                {
                    covar[i, j] = GetCovariance(m.GetColumnVector(i), m.GetColumnVector(j));
                }
            }
            return covar;
        }
    }
}
