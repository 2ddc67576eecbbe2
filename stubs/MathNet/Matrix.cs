// Stand-in for Math.NET's old non-generic Matrix (MathNet.Numerics.LinearAlgebra): only the
// members this library calls, written from its callers, plus conversions to and from scalars.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace MathNet.Numerics.LinearAlgebra
{
    /// <summary>
    /// Wraps a double[,] that every member reads and writes directly. The static element-wise
    /// operations clone the left operand and overwrite the clone through Apply, while the instance
    /// Transpose and ArrayPower change the matrix itself. The comparison operators cast both sides
    /// to double, so they work only on 1x1 matrices and throw InvalidCastException otherwise.
    /// </summary>
    public class Matrix
    {
        private double[,] a;

        public Matrix(int rows, int cols) { a = new double[rows, cols]; }

        public Matrix(int rows, int cols, double value) : this(rows, cols)
        {
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    a[i, j] = value;
        }

        public int RowCount { get { return a.GetLength(0); } }
        public int ColumnCount { get { return a.GetLength(1); } }

        public double this[int i, int j]
        {
            get { return a[i, j]; }
            set { a[i, j] = value; }
        }

        /// <summary>Rows i0..i1 and columns j0..j1, both ends inclusive.</summary>
        public Matrix GetMatrix(int i0, int i1, int j0, int j1)
        {
            Matrix r = new Matrix(i1 - i0 + 1, j1 - j0 + 1);
            for (int i = 0; i < r.RowCount; i++)
                for (int j = 0; j < r.ColumnCount; j++)
                    r[i, j] = a[i0 + i, j0 + j];
            return r;
        }

        /// <summary>Writes X into rows i0..i1 and columns j0..j1, both ends inclusive.</summary>
        public void SetMatrix(int i0, int i1, int j0, int j1, Matrix X)
        {
            for (int i = i0; i <= i1; i++)
                for (int j = j0; j <= j1; j++)
                    a[i, j] = X[i - i0, j - j0];
        }

        public Vector GetRowVector(int i)
        {
            Vector v = new Vector(ColumnCount);
            for (int j = 0; j < v.Length; j++) v[j] = a[i, j];
            return v;
        }

        public Vector GetColumnVector(int j)
        {
            Vector v = new Vector(RowCount);
            for (int i = 0; i < v.Length; i++) v[i] = a[i, j];
            return v;
        }

        public void SetRowVector(Vector v, int i)
        {
            for (int j = 0; j < v.Length; j++) a[i, j] = v[j];
        }

        public void SetColumnVector(Vector v, int j)
        {
            for (int i = 0; i < v.Length; i++) a[i, j] = v[i];
        }

        public Matrix Clone()
        {
            Matrix r = new Matrix(0, 0);
            r.a = (double[,])a.Clone();
            return r;
        }

        /// <summary>The matrix itself becomes its transpose.</summary>
        public void Transpose()
        {
            double[,] t = new double[ColumnCount, RowCount];
            for (int i = 0; i < RowCount; i++)
                for (int j = 0; j < ColumnCount; j++)
                    t[j, i] = a[i, j];
            a = t;
        }

        public static Matrix Transpose(Matrix m)
        {
            Matrix r = m.Clone();
            r.Transpose();
            return r;
        }

        /// <summary>Raises every entry to the power p, in place.</summary>
        public void ArrayPower(double p)
        {
            Apply(this, this, (x, y) => Math.Pow(x, p));
        }

        public static Matrix ArrayPower(Matrix m, double p)
        {
            Matrix r = m.Clone();
            r.ArrayPower(p);
            return r;
        }

        public static Matrix ArrayMultiply(Matrix l, Matrix r) { return Apply(l.Clone(), r, (x, y) => x * y); }
        public static Matrix ArrayDivide(Matrix l, Matrix r) { return Apply(l.Clone(), r, (x, y) => x / y); }
        public static Matrix operator +(Matrix l, Matrix r) { return Apply(l.Clone(), r, (x, y) => x + y); }
        public static Matrix operator -(Matrix l, Matrix r) { return Apply(l.Clone(), r, (x, y) => x - y); }

        // Sets each entry of target to f(target entry, same entry of other); both are the same size.
        private static Matrix Apply(Matrix target, Matrix other, Func<double, double, double> f)
        {
            if (target.RowCount != other.RowCount || target.ColumnCount != other.ColumnCount)
                throw new ArgumentException("Matrix dimensions must agree.");
            for (int i = 0; i < target.RowCount; i++)
                for (int j = 0; j < target.ColumnCount; j++)
                    target.a[i, j] = f(target.a[i, j], other.a[i, j]);
            return target;
        }

        public Matrix Multiply(Matrix m)
        {
            if (ColumnCount != m.RowCount)
                throw new ArgumentException("Matrix inner dimensions must agree.");
            Matrix r = new Matrix(RowCount, m.ColumnCount);
            for (int i = 0; i < RowCount; i++)
                for (int j = 0; j < m.ColumnCount; j++)
                    for (int s = 0; s < ColumnCount; s++)
                        r.a[i, j] += a[i, s] * m.a[s, j];
            return r;
        }

        public static Matrix operator *(Matrix l, Matrix r) { return l.Multiply(r); }

        public static bool operator ==(Matrix l, Matrix r)
        {
            if (ReferenceEquals(l, r)) return true;
            if (l is null || r is null) return false;
            return l.RowCount == r.RowCount && l.ColumnCount == r.ColumnCount
                && l.a.Cast<double>().SequenceEqual(r.a.Cast<double>());
        }

        public static bool operator !=(Matrix l, Matrix r) { return !(l == r); }
        public override bool Equals(object o) { return this == o as Matrix; }
        public override int GetHashCode() { return RowCount * 31 + ColumnCount; }

        public static bool operator <(Matrix l, Matrix r) { return (double)l < (double)r; }
        public static bool operator >(Matrix l, Matrix r) { return (double)l > (double)r; }
        public static bool operator <=(Matrix l, Matrix r) { return (double)l <= (double)r; }
        public static bool operator >=(Matrix l, Matrix r) { return (double)l >= (double)r; }

        /// <summary>
        /// Math.NET's Matrix has no conversion from double or bool. In this stub a scalar becomes a
        /// 1x1 matrix, and a bool becomes a 1x1 matrix holding 1 or 0.
        /// </summary>
        public static implicit operator Matrix(double x) { return new Matrix(1, 1, x); }
        public static implicit operator Matrix(bool x) { return new Matrix(1, 1, x ? 1 : 0); }

        public static explicit operator double(Matrix m)
        {
            if (m.RowCount != 1 || m.ColumnCount != 1)
                throw new InvalidCastException("Only a 1x1 matrix converts to a scalar.");
            return m.a[0, 0];
        }

        /// <summary>The entries of a one-row or one-column matrix, in order.</summary>
        public static implicit operator Vector(Matrix m)
        {
            Vector v = new Vector(m.a.Length);
            int k = 0;
            foreach (double x in m.a) v[k++] = x;
            return v;
        }

        /// <summary>A one-row matrix.</summary>
        public static implicit operator Matrix(Vector v)
        {
            Matrix m = new Matrix(1, v.Length);
            m.SetRowVector(v, 0);
            return m;
        }

        /// <summary>One line per row, columns separated by ';', numbers in the current culture.</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < RowCount; i++)
                sb.AppendLine(string.Join(";", Enumerable.Range(0, ColumnCount).Select(j => a[i, j].ToString(CultureInfo.CurrentCulture))));
            return sb.ToString();
        }
    }
}
