using System;
using MathNet.Numerics.LinearAlgebra;

namespace SupportMathFunctions
{
	/// <summary>
	/// Provides the fuzzy c-means algorithm as a static method.
	/// </summary>
	public class FCM
	{
		/// <summary>
		/// Initializes the fuzzy cluster.
		/// </summary>
		/// <returns>
		/// The generated fuzzy cluster.
		/// </returns>
		/// <param name='clusterNumber'>
		/// The number of cluster.
		/// </param>
		/// <param name='dataNumber'>
		/// The number of data.
		/// </param>
		public static Matrix InitFCM(int clusterNumber, int dataNumber)
		{
			double[] dataSum = new double[dataNumber];
			// Rows are clusters and columns are data points, so each column holds one point's
			// memberships.
			Matrix U = new Matrix(clusterNumber, dataNumber);
			Random random = new Random();

			for (int r = 0; r < U.RowCount; ++r)
			{
				for (int c = 0; c < U.ColumnCount; ++c)
				{
					U[r,c] = random.NextDouble();
				}
			}
			
			// Each column is scaled to sum to 1, so every point's memberships across clusters
			// total one.
			for (int c = 0; c < U.ColumnCount; ++c)
			{
				for (int r = 0; r < U.RowCount; ++r)
				{
					dataSum[c] += U[r,c];
				}
				
				// With two clusters drawing 0.2 and 0.6, the column becomes 0.25 and 0.75.
				U.SetColumnVector(U.GetColumnVector(c) / dataSum[c], c);
			}
			
			return U;
		}
		
		/// <summary>
		/// Performs the FCM algorithm to find the fuzzy cluster centers.
		/// </summary>
		/// <returns>
		/// The cluster centers.
		/// </returns>
		/// <param name='data'>
		/// The data to be clustered.
		/// </param>
		/// <param name='clusterN'>
		/// The number of clusters.
		/// </param>
		public static Matrix FCMMain(Matrix data, Matrix clusterN)
		{
			Matrix dataN = null;
			Matrix exp = null;
			Matrix maxIter = null;
			Matrix minImprove = null;
			Matrix objFcn = null;
			Matrix objValue = null;
			Matrix center = null;

			dataN = MatrixSupport.Size(data, 1);
			exp = 2.0;
			maxIter = 100.0;
			minImprove = 0.00001;
			objFcn = new Matrix((int)(double)(maxIter), 1);
			Matrix U = InitFCM((int)(double)(clusterN), (int)(double)(dataN));
			
			// The loop stops after maxIter steps, or earlier once the objective stops changing by
			// more than minImprove.
			for (int iter = 0; iter < (double)maxIter; ++iter)
			{
				objValue = objFcn[iter, 0];
				// U is passed both as the ref output and as the current partition; the right-hand
				// side is read before the new partition replaces U.
				StepFCM(ref U, ref center, ref objValue, data, U, (int)(double)clusterN, (double)exp);
				objFcn[iter, 0] = (double)objValue;
				// The check only starts from the third iteration, so at least three steps always
				// run.
				if (iter > 1)
				{
					if (Math.Abs(objFcn[iter, 0] - objFcn[iter - 1, 0]) < minImprove){
						break;
					}
				}
			}
			
			return center;
		}
		
		
		/// <summary>
		/// Performs one step of the FCM algorithm.
		/// </summary>
		/// <param name='uNew'>
		/// The new partition matrix.
		/// </param>
		/// <param name='center'>
		/// The new cluster centers.
		/// </param>
		/// <param name='objFcn'>
		/// The value of the objective function.
		/// </param>
		/// <param name='m'>
		/// The data to be clustered.
		/// </param>
		/// <param name='u'>
		/// The current partition matrix.
		/// </param>
		/// <param name='k'>
		/// The number of clusters.
		/// </param>
		/// <param name='exp'>
		/// The exponent of the partition matrix.
		/// </param>
		public static void StepFCM(ref Matrix uNew, ref Matrix center, ref Matrix objFcn, Matrix m, Matrix u, int k, double exp)
		{
			// Memberships are raised to the fuzziness exponent before weighting; with exp 2 each
			// weight is squared.
			Matrix um = u.Clone();
			um.ArrayPower(exp);
			Matrix numerator = um * m;
			Matrix umTranspose = um.Clone();
			umTranspose.Transpose();
			Matrix temp = MatrixSupport.Ones(MatrixSupport.Size(m, 2), 1) * (Matrix)MatrixSupport.Sum(umTranspose);
			temp.Transpose();
			// Each centre is the membership-weighted mean of the points, dividing every row by
			// that cluster's total weight.
			center = Matrix.ArrayDivide(numerator, temp);
			
			Matrix dist = MatrixSupport.GetDistanceMatrix(center, m);
			Matrix distCopy = dist.Clone();
			distCopy.ArrayPower(2.0);
			objFcn = MatrixSupport.Sum(MatrixSupport.Sum(Matrix.ArrayMultiply(distCopy, um)));
			// Distances are raised to -2/(exp-1), which is -2 for exp 2, so closer centres get
			// larger weights.
			Matrix distPower = Matrix.ArrayPower(dist, -2.0 / (exp - 1.0));
			// Dividing by the column sums makes each point's new memberships total one.
			uNew = Matrix.ArrayDivide(distPower, MatrixSupport.Ones(k, 1) * (Matrix)MatrixSupport.Sum(distPower));
		}
					
	}
}
