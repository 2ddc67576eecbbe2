using System.Linq;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;


namespace SupportMathFunctions
{
    public class kMeans
    {

        /// <summary>
        /// Seeds the centres in c from k data points, repeats assign-and-update until the
        /// assignments stop changing, and returns m with the cluster index of each row appended as
        /// a last column.
        /// </summary>
        public static Matrix kMeansCluster(ref Matrix c,Matrix m, Matrix k,Matrix isRand)
        {
            Matrix data = null;

            Matrix randx = null;
            Matrix index = null;

            Matrix dist = null;
            Matrix class_ = null;
            Matrix ind = null;
            Matrix x = null;

            if (k < 3)
                isRand = false;
            int n = m.RowCount, d = m.ColumnCount;
            // With no more rows than clusters each row becomes its own cluster, numbered 0..n-1,
            // and c is left untouched.
            if (n <= k)
            {
                // More clusters than data
                data = MatrixSupport.AddColumn(m,MatrixSupport.CreateInterval(0,n - 1));
            }
            else
            {
                if (isRand == 1)
                {
                    // Permute the indices of the data randomly 
                    randx=RandomSupport.RandomPermutation(n);
               
                    // Initialise the seeds using the specified number of
                    // randomly-selected data points
                    for (int i=0; i< k;i++)
                    {
                        // Permutation values run from 1 to n; subtracting one gives a row index.
                        index = randx[i, 0] - 1;
                        Matrix mByRow = MatrixSupport.GetMatrixByRow(index,m);
                        MatrixSupport.CreateAndSetRow(ref c,mByRow,i);
                    }
                }
                else
                {
                    // Initialise the seeds using the first 'k' data points
                    for (int i = 0; i < k; i++)
                    {
                        Matrix mByRow = MatrixSupport.GetMatrixByRow(i, m);
                        MatrixSupport.CreateAndSetRow(ref c, mByRow, i);
                    }
                }


                // Assign points to seeds
                class_ = new Matrix(n, 1);
                // Ends only when two passes give the same assignment; there is no cap on the
                // number of passes.
                while (true)
                {
                    // Compute distances from centres
                    dist = MatrixSupport.GetDistanceMatrix(m,c);
                
                    // Find nearest centre for each data point
                    ind = MatrixSupport.RetriveMinimumIndexesVector(dist,2);                

                    // If clusters haven't changed, then stop
                    if (ind == class_)
                        break;
                    // Kept for the comparison on the next pass.
                    class_ = ind;
                    // Update centres to the mean of the corresponding data points
                    for (int j=0; j<k;j++)
                    {
                        x = MatrixSupport.Find(ind, j);
                        // A cluster with no points keeps its previous centre instead of taking the
                        // mean of an empty set, which would divide by zero.
                        if (x.RowCount != 0)
                        {
                            Matrix mByRow = MatrixSupport.GetMatrixByRow(x, m);
                            Matrix mMean = MatrixSupport.MeanMatrix(mByRow, 1);
                            MatrixSupport.CreateAndSetRow(ref c,mMean,j);
                        }
                    }
                }
                data = MatrixSupport.AddColumn(m, ind);
            }
            return data;
        }
    }
}
