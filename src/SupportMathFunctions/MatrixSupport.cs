/*
 * Provides matrix helpers: means, sums, sizes, minima, Euclidean distances, and row or column
 * selection through index vectors. ValidSumSqures combines MeanMatrix, Find, CreateInterval,
 * GetMatrixByRow, Sum2 and Abs to compute cluster scatter matrices and distances. Index vectors
 * from Find, CreateInterval and RetriveMinimumIndexesVector are 0-based but stored as doubles, and
 * GetMatrixByRow and GetMatrixByColumn cast them back to int. The dimension arguments differ by
 * method. Size uses 1 for rows and 2 for columns. MeanMatrix and RetriveMinimumIndexesVector use 1
 * for per-column and 2 for per-row results, while RetrieveMinimumVector uses the opposite.
 */
using System;

using System.Linq;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;


namespace SupportMathFunctions
{
    public class MatrixSupport
    {
        public static Matrix AddColumn(Matrix m, Vector v)
        {
            Matrix m_res = new Matrix(m.RowCount, m.ColumnCount + 1);
            // The original fills columns 0 to ColumnCount-1, leaving the last column for v, which
            // needs RowCount entries.
            m_res.SetMatrix(0, m.RowCount - 1, 0, m.ColumnCount - 1, m);
            m_res.SetColumnVector(v, m.ColumnCount);
            return m_res;
        }
        /// <summary>
        /// With [[1,2],[3,4]], dim 1 gives the row [2, 3] of column means, and dim 2 gives the
        /// column [1.5; 3.5] of row means.
        /// </summary>
        public static Matrix MeanMatrix(Matrix m, int dim)
        {
            Matrix m_res;
            int i;
            if (dim == 2)//rows
            {
                m_res = new Matrix(m.RowCount, 1);
                for (i = 0; i < m.RowCount; i++)
                    m_res[i, 0] = MeanVector(m.GetRowVector(i));
            }
            else if (dim == 1)//columns
            {
                m_res = new Matrix(1, m.ColumnCount);
                for (i = 0; i < m.ColumnCount; i++)
                    m_res[0, i] = MeanVector(m.GetColumnVector(i));
            }
            else
            {
                throw new ArgumentException("Currently, only 1 and 2 are the supported values of dimension");
            }
            return m_res;
        }
        public static Matrix Ones(int m,int n)
        {
            Matrix m_res = new Matrix(m, n, 1);
            return m_res;
        }
        private static double MeanVector(Vector vector)
        {
            double val = 0;
            for (int j = 0; j < vector.Length; j++)
                val += vector[j];
            // An empty vector gives 0 / 0, which is NaN.
            return val / vector.Length;
        }
        public static int Size1(Matrix m, int d)
        {
            // Returns the column count whatever d is.
            return m.ColumnCount;
        }
        /// <summary>
        /// Returns the sum of each column. The Sum2 helper gives per-row sums instead.
        /// </summary>
        public static Vector Sum(Matrix m)
        {
            Vector v = new Vector(m.ColumnCount);
            for (int i = 0; i < m.ColumnCount; i++)
                v[i] = Sum(m.GetColumnVector(i));
            return v;
        }
        public static double Sum(Vector v)
        {
            double tot = 0;
            for (int i = 0; i < v.Length; i++)
                tot += v[i];
            return tot;
        }
        public static int Size(Matrix m, int dim)
        {
            if (dim == 1)
                return m.RowCount;
            else if (dim == 2)
                return m.ColumnCount;
            else
                throw new ArgumentException("dimension value must be either 1 or 2 value");
        }
        public static Matrix MultipleMatrixDistance(Matrix m, Matrix n)
        {
            if (m.ColumnCount != n.RowCount)
                throw new ArgumentException("number of rows and columns should be the same.");
            return m.Multiply(n);            
        }
        /// <summary>
        /// Entry (i, j) is the Euclidean distance from row i of m to row j of n. For example, rows
        /// (0,0) and (3,4) give 5.
        /// </summary>
        public static Matrix GetDistanceMatrix(Matrix m, Matrix n)
        {
            if (m.ColumnCount != n.ColumnCount)
                throw new ArgumentException("number of columns should be the same");
            Matrix distMatrix = new Matrix(m.RowCount, n.RowCount);
            for(int i = 0;i<m.RowCount;i++)
            {
                for (int j = 0; j < n.RowCount; j++)
                {
                    distMatrix[i, j] = GetEuclidDistance(m.GetRowVector(i), n.GetRowVector(j));
                }
            }
            return distMatrix;
        }       
        public static double GetEuclidDistance(Vector v1, Vector v2)
        {
            if (v1.Length != v2.Length)
                throw new ArgumentException("dimensions should be the same");

            double distance = 0;
            for (int i = 0; i < v1.Length; i++)
            {
                distance += Math.Pow((v1[i] - v2[i]), 2);
            }
            return Math.Sqrt(distance);
        }
        /// <summary>
        /// Only column 0 is scanned, and matches must be exact. The 0-based row indexes go into an
        /// n-row buffer, then the buffer is trimmed to the match count. For a column [2,0,2] and n
        /// = 2, the result is [0; 2]; no match gives a 0-by-1 matrix.
        /// </summary>
        public static Matrix Find(Matrix m, int n)
        {
            Matrix result = new Matrix(m.RowCount, 1);
            int count = 0;
            for(int i=0;i<m.RowCount;i++)
            {
                if(m[i,0]==n)
                {
                    result[count, 0] = i;
                    count++;
                }
            }
            Matrix finalResult= new Matrix(count, 1);
            for(int i=0;i<count;i++)
            {
                finalResult[i,0]=result[i,0];
            }
            return finalResult;
        }
        /// <summary>
        /// Row i of the result is row (int)v[i] of m, so repeated indexes repeat rows and
        /// fractional values are truncated.
        /// </summary>
        public static Matrix GetMatrixByRow(Vector v, Matrix m)
        {
            Matrix m_res = new Matrix(v.Length, m.ColumnCount);
            for(int i=0;i<v.Length;i++)
            {
                m_res.SetRowVector(m.GetRowVector((int)v[i]), i);
            }
            return m_res;
        }
        public static Matrix GetMatrixByColumn(Vector v, Matrix m)
        {
            Matrix m_res = new Matrix(m.RowCount, v.Length);
            for (int i = 0; i < v.Length; i++)
            {
                m_res.SetColumnVector(m.GetColumnVector((int)v[i]), i);
            }
            return m_res;
        }
        /// <summary>
        /// Returns one 0-based position per row (dimension 2) or per column (dimension 1), as a
        /// single-column matrix.
        /// </summary>
        public static Matrix RetriveMinimumIndexesVector(Matrix m, int dimension)
        {
            Vector minimumIndexes;
            int i;
            if (dimension == 2)//for rows
            {
                minimumIndexes = new Vector(m.RowCount);
                for (i = 0; i < m.RowCount; i++)
                    minimumIndexes[i] = MinimumCordIndex(m.GetRowVector(i));
            }
            else if (dimension == 1)//for columns
            {
                minimumIndexes = new Vector(m.ColumnCount);
                for (i = 0; i < m.ColumnCount; i++)
                    minimumIndexes[i] = MinimumCordIndex(m.GetColumnVector(i));
            }
            else
            {
                throw new ArgumentException("Currently, only 1 and 2 are the supported values of dimension");
            }
            Matrix retrive = new Matrix(minimumIndexes.Length, 1);
            retrive.SetColumnVector(minimumIndexes, 0);
            return retrive;
        }
        /// <summary>
        /// Sets row index, first growing the matrix to index+1 rows when it is null or too short.
        /// The grown matrix takes v.Length as its width, so v must be at least as wide as the old
        /// matrix. Added rows other than index come from the new matrix, not from v.
        /// </summary>
        public static void CreateAndSetRow(ref Matrix m, Vector v, int index)
        {
            if (m == null)
            {
                m = new Matrix(index + 1, v.Length);
                m.SetRowVector(v, index);
            }
            else
            {
                if (m.RowCount > index)
                {
                    m.SetRowVector(v, index);
                }
                else if (m.RowCount <= index)
                {
                    Matrix m1 = new Matrix(index + 1, v.Length);
                    // Existing rows are copied before v is written, so they survive the resize.
                    m1.SetMatrix(0, m.RowCount - 1, 0, m.ColumnCount - 1, m);
                    m1.SetRowVector(v, index);
                    m = m1;
                }
            }
        }
        /// <summary>
        /// Here index is 1-based: column index-1 is written, and the matrix grows to index columns.
        /// A null matrix becomes v.Length by index.
        /// </summary>
        public static void CreateAndSetColumn(ref Matrix m, Vector v, int index)
        {
            if (m == null)
            {
                m = new Matrix(v.Length, index);
                m.SetColumnVector(v, index - 1);
            }
            else
            {
                if (m.ColumnCount >= index)
                {
                    m.SetColumnVector(v, index - 1);
                }
                else if (m.ColumnCount < index)
                {
                    Matrix m1 = new Matrix(v.Length, index);
                    m1.SetMatrix(0, m.RowCount - 1, 0, m.ColumnCount - 1, m);
                    m1.SetColumnVector(v, index - 1);
                    m = m1;
                }
            }
        }
        /// <summary>
        /// Both ends are included, so (2, 5) gives [2, 3, 4, 5] and equal ends give a single
        /// element.
        /// </summary>
        public static Vector CreateInterval(int from, int to)
        {
            int diff = to - from;
            if (diff < 0)
                throw new ArgumentException("from value must be smaller then to value");
            Vector v = new Vector(diff + 1);
            for(int i = from, j = 0;j<=diff;i++,j++)
            {
                v[j] = i;
            }
            return v;
        }
        public static void ReplaceRows(Matrix m,int i1,int i2)
        {
            // Both rows are read before either is written, so the swap loses nothing; equal
            // indexes leave m unchanged.
            Vector temp = m.GetRowVector(i1);
            Vector temp1 = m.GetRowVector(i2);
            m.SetRowVector(temp1, i1);
            m.SetRowVector(temp, i2);
        }
        public static Vector RetrieveMinimumVector(Matrix m, int dimension)
        {
            Vector minimums;
            int i;
            if (dimension == 1)//for rows
            {
                minimums = new Vector(m.RowCount);
                for (i = 0; i < m.RowCount; i++)
                    minimums[i] = MinimumCord(m.GetRowVector(i));
            }
            else if (dimension == 2)//for columns
            {
                minimums = new Vector(m.ColumnCount);
                for (i = 0; i < m.ColumnCount; i++)
                    minimums[i] = MinimumCord(m.GetColumnVector(i));
            }
            else
            {
                throw new ArgumentException("Currently, only 1 and 2 are the supported dimension values");
            }
            return minimums;
        }        
        public static int MinimumCordIndex(Vector vector)
        {
            int index = 0;
            for (int i = 0; i < vector.Length; i++)
            {
                // The strict comparison keeps the earliest position on ties. An empty vector
                // returns 0.
                if (vector[i] < vector[index])
                    index = i;
            }
            return index;
        }
        private static double MinimumCord(Vector vector)
        {
            // Seeding from element 0 requires a non-empty vector.
            double min = vector[0];
            for (int i = 0; i < vector.Length; i++)
            {
                if (vector[i] < min)
                    min = vector[i];
            }
            return min;
        }
        /// <summary>
        /// Returns the per-column minima, the same values as RetrieveMinimumVector with dimension
        /// 2.
        /// </summary>
        public static Vector RetrieveMinimumColumnVector(Matrix m)
        {
            Vector minimums = new Vector(m.ColumnCount);
            for (int i = 0; i < m.ColumnCount; i++)
            {
                double min = m[0, i];
                for (int j = 0; j < m.RowCount; j++)
                {
                    if (m[j, i] < min)
                        min = m[j, i];
                }
                minimums[i] = min;
            }
            return minimums;
        }
        public static Matrix Max(Matrix m)
        {
            double max = m[0, 0];
            for (int i = 0; i < m.RowCount; i++)
            {
                for (int j = 0; j < m.ColumnCount; j++)
                {
                    if (m[i, j] > max)
                    {
                        max = m[i, j];
                    }
                }
            }
            return max;
        }
        public static Matrix Min(Matrix m)
        {
            double min = m[0, 0];
            for (int i = 0; i < m.RowCount; i++)
            {
                for (int j = 0; j < m.ColumnCount; j++)
                {
                    if (m[i, j] < min)
                    {
                        min = m[i, j];
                    }
                }
            }
            return min;
        }
        /// <summary>
        /// Builds a mask with 0 where an element equals criteria and 1 elsewhere. For example, [1,
        /// 2, 1] with criteria 1 gives [0, 1, 0].
        /// </summary>
        public static Vector FilterElements(Vector v, int criteria)//filter 
        {
            Vector result = new Vector(v.Length);
            for(int i =0;i<v.Length;i++)
            {
                if (v[i] == criteria)
                    result[i] = 0;
                else
                    result[i] = 1;
            }
            return result;
        }
        /// <summary>
        /// Computes, from data rows and 0-based cluster labels in column 0 of labels, the
        /// following. T is the total scatter of the centered data, W is the within-cluster scatter,
        /// and B = T - W. Sintra[0, j] is the mean distance of cluster j's points to their
        /// centroid, and Sinter[i, j] is the distance between centroids i and j.
        /// </summary>
        public static void ValidSumSqures(ref Matrix T, ref Matrix W, ref Matrix B,ref Matrix Sintra,
                            ref Matrix Sinter, Matrix data,Matrix labels, int k)
        {
            if (Size(labels, 1) == 1) 
                labels.Transpose();

            int n = data.RowCount;
            int p = data.ColumnCount;
            Matrix meanData = MatrixSupport.MeanMatrix(data, 1);
            Matrix temp = new Matrix(n, p);
            // The column-mean row is repeated n times so it can be subtracted from data in one
            // matrix operation.
            for (int i = 0; i < n; i++)
                temp.SetRowVector(meanData.GetRowVector(0),i);
            meanData=temp;
            meanData = data - meanData;
            // This p-by-p product of the centered data with its transpose is the total scatter.
            T = Matrix.Transpose(meanData) * meanData;
            W = new Matrix(T.RowCount,T.ColumnCount);
            Matrix centers = new Matrix(k, p);
            Sintra=new Matrix(1,k);
            for (int j = 0; j < k; j++)
            {
                Vector vTemp;
                // With a single cluster, every row 0 to n-1 belongs to it.
                if (k > 1)
                    vTemp = Find(labels,j);
                else
                    vTemp = CreateInterval(0,n - 1);

                int n_i = vTemp.Length;
                // Clusters with zero or one member are skipped, adding nothing to W and leaving
                // their centroid row and Sintra entry at zero.
                if (n_i > 1)
                {
                    Matrix dataDiff = GetMatrixByRow(vTemp, data);
                    Matrix clusterMean = MeanMatrix(dataDiff, 1);
                    centers.SetRowVector(clusterMean.GetRowVector(0), j);
                    Matrix temp1 = new Matrix(n_i, clusterMean.ColumnCount);
                    for (int i = 0; i < n_i; i++)
                        temp1.SetRowVector(clusterMean.GetRowVector(0), i);
                    dataDiff -= temp1;
                    W = W + Matrix.Transpose(dataDiff) * dataDiff;
                    // Squaring, summing each row, and taking the square root gives each member's
                    // Euclidean distance to the cluster mean; their average goes into Sintra.
                    dataDiff.ArrayPower(2);
                    dataDiff = Sum2(dataDiff);
                    dataDiff.ArrayPower(0.5);
                    Sintra[0, j] = MeanVector(dataDiff);
                    
                }
            }
            // The between-cluster scatter is whatever part of the total scatter the within-cluster
            // scatter does not cover.
            B = T - W;
            Sinter = new Matrix(k, k);
            if (k > 1)
            {
                for (int i = 0; i < k; i++)
                {
                    // Only pairs with j > i are computed and then mirrored, so Sinter is symmetric
                    // with a zero diagonal.
                    for (int j = i + 1; j < k; j++)
                    {
                        Matrix t = Abs(centers.GetRowVector(i) - centers.GetRowVector(j));
                        t.ArrayPower(2);
                        Sinter[i, j] = Math.Pow(Sum2(t)[0,0], 0.5);
                        Sinter[j, i] = Sinter[i, j];
                    }
                }
            }
        }
        public static Matrix Abs(Matrix m)
        {
            Matrix temp = new Matrix(m.RowCount, m.ColumnCount);
            for (int i = 0; i < m.RowCount; i++)
            {
                for (int j = 0; j < m.ColumnCount; j++)
                {
                    temp[i, j] = Math.Abs(m[i, j]);
                }
            }
            return temp;
        }
        /// <summary>
        /// Returns each row's sum as a single-column matrix. ValidSumSqures uses it to total
        /// squared differences across columns.
        /// </summary>
        private static Matrix Sum2(Matrix m)
        {
            Matrix v = new Matrix(m.RowCount, 1);
            for (int i = 0; i < m.RowCount; i++)
                v[i, 0] = Sum(m.GetRowVector(i));
            return v;
        }
    }
}
