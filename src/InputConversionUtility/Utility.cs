/*
 * Converts between matrices and comma-separated text files, one matrix row per line, and pads or
 * strips a leading row and column. The writer emits '.' decimals and ',' separators, which the
 * reader parses under en-US culture.
 */
using MathNet.Numerics.LinearAlgebra;
using System.IO;
using System.Globalization;

namespace InputConversionUtility
{
    public class Utility
    {
        public static Matrix Wrap(Matrix m)
        {
            // The result is one larger each way and m lands at offset (1,1), so a 2x3 input gives
            // 3x4 with row 0 and column 0 left at the constructor's default.
            Matrix m_output = new Matrix(m.RowCount + 1, m.ColumnCount + 1);

            m_output.SetMatrix(1, m_output.RowCount - 1, 1, m_output.ColumnCount - 1, m);

            return m_output;
        }

        public static Matrix Unwrap(Matrix m)
        {
            Matrix m_output = new Matrix(m.RowCount - 1, m.ColumnCount - 1);

            // This is the inverse of Wrap: it drops row 0 and column 0, so 3x4 becomes 2x3.
            m_output.SetMatrix(0, m_output.RowCount - 1, 0, m_output.ColumnCount - 1, m.GetMatrix(1, m.RowCount - 1, 1, m.ColumnCount - 1));

            return m_output;
        }

        public static void FromMatrixToFile(Matrix m, string outputFileName)
        {
            if (File.Exists(outputFileName))
            {
                File.Delete(outputFileName);
            }


            using (StreamWriter sw = File.CreateText(outputFileName))
            {
                // Commas become dots before semicolons become commas; in the reverse order the new
                // separators would also be turned into dots.
                sw.WriteLine(m.ToString().Replace(',', '.').Replace(';', ',').Trim());
                sw.Close();
            }
        }

        public static Matrix FromFileToMatrix(string inputFileName)
        {
            CultureInfo ci = new CultureInfo("en-US");

            if (!File.Exists(inputFileName))
            {
                throw new System.ArgumentException("This file doesn't exist: " + inputFileName);
            }

            int n_columns = 0;

            int n_rows = 1;

            // This first pass only counts rows and checks that every line has as many comma fields
            // as the first line. n_rows is then the zero-based index of the bad line, so a
            // mismatch on the third line reports row #2.
            using (StreamReader sr = new StreamReader(inputFileName))
            {
                string line = sr.ReadLine();

                n_columns = line.Split(',').Length;

                while ((line = sr.ReadLine()) != null)
                {
                    if (n_columns != line.Split(',').Length)
                        throw new System.ArgumentException("Data mismatch in row #" + n_rows);

                    n_rows++;
                }

                sr.Close();
            }

            Matrix m_output = new Matrix(n_rows, n_columns);


            using (StreamReader sr = new StreamReader(inputFileName))
            {
                string line;
                int iRow = 0;
                int jColumn;

                while ((line = sr.ReadLine()) != null)
                {
                    // read line
                    string[] nums = line.Split(',');

                    for (jColumn = 0; jColumn < m_output.ColumnCount; jColumn++)
                    {
                        // en-US culture makes '.' the decimal mark whatever the machine's
                        // settings.
                        m_output[iRow, jColumn] = double.Parse(nums[jColumn], ci);
                    }

                    iRow++;
                }
                sr.Close();
            }

            return m_output;
        }
    }
}
