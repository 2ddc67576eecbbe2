/*
 * Checks that the calculation entry point adds two matrices element by element, that Wrap and
 * Unwrap add and then remove a leading zero row and column, and that a matrix keeps every value
 * through a CSV file. Each test builds its inputs with the M helper, which the other test class
 * also imports statically.
 */
using System;
using System.IO;
using InputConversionUtility;
using MathNet.Numerics.LinearAlgebra;
using Xunit;

namespace ScientificComputing.Tests
{
    public class CalcAndUtilityTests
    {
        // A rows-by-cols matrix filled row by row from values.
        internal static Matrix M(int cols, params double[] values)
        {
            Matrix m = new Matrix(values.Length / cols, cols);
            // Index i goes to row i / cols and column i % cols, so M(2, 1, 2, 3, 4) puts 3 at [1,
            // 0] and 4 at [1, 1].
            for (int i = 0; i < values.Length; i++)
                m[i / cols, i % cols] = values[i];
            return m;
        }

        [Fact]
        public void CalcAddsElementWise()
        {
            Assert.True(calcClass.calc(M(2, 1, 2, 3, 4), M(2, 10, 20, 30, 40)) == M(2, 11, 22, 33, 44));
        }

        [Fact]
        public void WrapPadsRowAndColumnZeroAndUnwrapDropsThem()
        {
            Matrix m = M(2, 1, 2, 3, 4);
            Matrix wrapped = Utility.Wrap(m);
            Assert.True(wrapped == M(3, 0, 0, 0, 0, 1, 2, 0, 3, 4));
            Assert.True(Utility.Unwrap(wrapped) == m);
        }

        [Fact]
        public void CsvRoundTripKeepsEveryValueAndBadFilesThrow()
        {
            string file = Path.GetTempFileName();
            try
            {
                // A repeating fraction and a tiny exponent make the exact == comparison prove that
                // the file keeps full precision.
                Matrix m = M(3, -1.5, 1.0 / 3, 1e-12, 12345.678, 0, 2);
                Utility.FromMatrixToFile(m, file);
                Assert.True(Utility.FromFileToMatrix(file) == m);

                // Rows of two values and then one value form a ragged file, which must be
                // rejected.
                File.WriteAllText(file, "1,2\n3\n");
                Assert.Throws<ArgumentException>(() => Utility.FromFileToMatrix(file));
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is deleted, reading the missing path is also expected to raise
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Utility.FromFileToMatrix(file));
        }
    }
}
