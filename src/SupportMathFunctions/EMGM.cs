using System.Collections.Generic;
using MathNet.Numerics.LinearAlgebra;

namespace SupportMathFunctions
{
	/// <summary>
	/// Expectation maximization gaussian mixture.
	/// </summary>
	public class EMGM
	{
		public class ClusterData
		{
			public Matrix m;
			public int count;
		}
		
		/// <summary>
		/// W, M and V are outputs; V must already exist, since only its data entries are assigned
		/// here.
		/// </summary>
		public static void InitEMGM(ref Matrix W, ref Matrix M, ref Matrix3d V, Matrix X, int k)
		{
			W = new Matrix(1, k);
			Matrix L = kMeans.kMeansCluster(ref M, X, k, false);
			M.Transpose();
	
			List<ClusterData> Z = new List<ClusterData>();
			for (int cluster = 0; cluster < k; ++cluster)
			{
				Z.Add(new ClusterData());
				// Each buffer is sized for every row of X, and count is the number of rows filled.
				Z[cluster].m = new Matrix(X.RowCount, X.ColumnCount);
			}
			
			for (int i = 0; i < X.RowCount; ++i)
			{
				// The last column of L holds each row's cluster index.
				int cluster = (int)L[i, L.ColumnCount - 1];
				Z[cluster].m.SetRowVector(X.GetRowVector(i), Z[cluster].count);
				++Z[cluster].count;
			}
			
			for (int cluster = 0; cluster < Z.Count; ++cluster)
			{
				V.data[cluster] = Covariance.GetCovarianceMatrix(Z[cluster].m.GetMatrix(0,  Z[cluster].count - 1, 0, X.ColumnCount - 1));
				// A cluster's weight is its share of the rows, such as 30 of 120 rows giving 0.25.
				W[0, cluster] = (double) Z[cluster].count / X.RowCount;
			}
		}
	}
	

}
