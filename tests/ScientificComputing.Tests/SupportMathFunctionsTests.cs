/*
 * Checks the statistics, clustering and matrix helpers against hand-worked small matrices built
 * with the shared M helper. The clustering tests share the seven-row Groups data, whose exact
 * group means and covariances are worked out below. Tests with random seeds or random starting
 * memberships assert only ranges, sums or sorted contents, because each run can differ.
 */
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using SupportMathFunctions;
using Xunit;
using static ScientificComputing.Tests.CalcAndUtilityTests;

namespace ScientificComputing.Tests
{
    public class SupportMathFunctionsTests
    {
        // Two groups far apart: rows 0, 2, 4 near the origin and rows 1, 3, 5, 6 near (10.5, 10.5).
        private static Matrix Groups()
        {
            return M(2, 0, 0, 10, 10, 0, 1, 10, 11, 1, 0, 11, 10, 11, 11);
        }

        private static void Near(double expected, double actual)
        {
            Assert.Equal(expected, actual, 9);
        }

        [Fact]
        public void CovarianceGivesSampleStatistics()
        {
            // Column x = 1, 2, 3, 4 has mean 2.5 and squared deviations summing to 5, divided by n
            // - 1 = 3. Column y = 2, 4, 6, 9 has mean 5.25, cross products summing to 11.5 and
            // squared deviations summing to 26.75.
            Matrix m = M(2, 1, 2, 2, 4, 3, 6, 4, 9);
            Vector x = m.GetColumnVector(0), y = m.GetColumnVector(1);
            Near(2.5, Covariance.GetAverage(x));
            Near(5.0 / 3, Covariance.GetVariance(x));
            Near(Math.Sqrt(5.0 / 3), Covariance.GetStdev(x));
            Near(11.5 / 3, Covariance.GetCovariance(x, y));
            Matrix covar = Covariance.GetCovarianceMatrix(m);
            Near(5.0 / 3, covar[0, 0]);
            Near(11.5 / 3, covar[0, 1]);
            Near(11.5 / 3, covar[1, 0]);
            Near(26.75 / 3, covar[1, 1]);
        }

        [Fact]
        public void KMeansWithFirstRowsAsSeedsLabelsGroupsAndFindsCentres()
        {
            Matrix c = null;
            // With random seeding off, the first rows (0, 0) and (10, 10) seed the clusters, so
            // the labels in column 2 alternate. The low centre is the mean of (0, 0), (0, 1) and
            // (1, 0), which is 1/3 on each axis.
            Matrix result = kMeans.kMeansCluster(ref c, Groups(), 2, false);
            Assert.True(result.GetMatrix(0, 6, 2, 2) == M(1, 0, 1, 0, 1, 0, 1, 1));
            Near(1.0 / 3, c[0, 0]);
            Near(1.0 / 3, c[0, 1]);
            Near(10.5, c[1, 0]);
            Near(10.5, c[1, 1]);
        }

        [Fact]
        public void KMeansWithRandomSeedsLabelsEveryRow()
        {
            // Random seeds change every run, so the loop repeats and checks only ranges: every
            // label is 0 to 2, and each centre's coordinate sum stays within the 0 to 20 span of
            // the data.
            for (int run = 0; run < 20; run++)
            {
                Matrix c = null;
                Matrix result = kMeans.kMeansCluster(ref c, M(2, 0, 0, 10, 0, 0, 10, 10, 10), 3, true);
                Assert.Equal(3, c.RowCount);
                for (int i = 0; i < 4; i++)
                    Assert.InRange(result[i, 2], 0, 2);
                for (int j = 0; j < 3; j++)
                    Assert.InRange(c[j, 0] + c[j, 1], 0, 20);
            }
        }

        [Fact]
        public void KMeansWithNoMoreRowsThanClustersNumbersEachRow()
        {
            Matrix c = M(1, 7);
            // With fewer rows than clusters, the rows are labelled 0 and 1 in an added column, and
            // the caller's centre matrix is left unchanged.
            Matrix result = kMeans.kMeansCluster(ref c, M(2, 1, 2, 3, 4), 3, false);
            Assert.True(result == M(3, 1, 2, 0, 3, 4, 1));
            Assert.True(c == M(1, 7));
        }

        [Fact]
        public void FuzzyCMeansMembershipsSumToOneAndCentresFindGroups()
        {
            Matrix U = FCM.InitFCM(3, 5);
            for (int col = 0; col < 5; col++)
                Near(1, U[0, col] + U[1, col] + U[2, col]);

            Matrix center = FCM.FCMMain(M(2, 0, 0, 0, 1, 1, 0, 10, 10, 10, 11, 11, 10), 2);
            // Cluster order is not fixed, so the centre with the smaller first coordinate is taken
            // as the low group. Only one decimal place is asserted, because fuzzy centres need not
            // land exactly on the group means.
            int low = center[0, 0] < center[1, 0] ? 0 : 1;
            Assert.Equal(1.0 / 3, center[low, 0], 1);
            Assert.Equal(1.0 / 3, center[low, 1], 1);
            Assert.Equal(31.0 / 3, center[1 - low, 0], 1);
            Assert.Equal(31.0 / 3, center[1 - low, 1], 1);
        }

        [Fact]
        public void InitEMGMGivesSharesCentresAndCovariances()
        {
            Matrix W = null, Mu = null;
            Matrix3d V = new Matrix3d(2, 2, 2);
            // The shares are group sizes over seven rows. Mu holds the centres as columns. For the
            // low group the deviations are (-1/3, -1/3), (-1/3, 2/3) and (2/3, -1/3): squares give
            // 2/3 per axis and cross products give -1/3, each divided by n - 1 = 2. For the high
            // group the cross products cancel to 0.
            EMGM.InitEMGM(ref W, ref Mu, ref V, Groups(), 2);
            Near(3.0 / 7, W[0, 0]);
            Near(4.0 / 7, W[0, 1]);
            Near(1.0 / 3, Mu[0, 0]);
            Near(1.0 / 3, Mu[1, 0]);
            Near(10.5, Mu[0, 1]);
            Near(10.5, Mu[1, 1]);
            Near(1.0 / 3, V[0][0, 0]);
            Near(-1.0 / 6, V[0][0, 1]);
            Near(1.0 / 3, V[1][1, 1]);
            Near(0, V[1][0, 1]);
        }

        [Fact]
        public void ValidSumSquresScattersEachClustersOwnRows()
        {
            Matrix T = null, W = null, B = null, Sintra = null, Sinter = null;
            // Around the mean 5, the total scatter is 4 × 25 = 100. Each cluster has no spread, so
            // W is 0 and B takes all 100. Sinter holds the distance of 10 between centres 0 and
            // 10.
            Matrix data = M(1, 0, 10, 0, 10), labels = M(4, 0, 1, 0, 1);
            MatrixSupport.ValidSumSqures(ref T, ref W, ref B, ref Sintra, ref Sinter, data, labels, 2);
            Assert.True(T == M(1, 100));
            Assert.True(W == M(1, 0));
            Assert.True(B == M(1, 100));
            Assert.True(Sintra == M(2, 0, 0));
            Assert.True(Sinter == M(2, 0, 10, 10, 0));

            // With a single cluster, all scatter moves into W, and Sintra of 5 matches each
            // point's distance from the centre 5.
            MatrixSupport.ValidSumSqures(ref T, ref W, ref B, ref Sintra, ref Sinter, data, labels, 1);
            Assert.True(W == T);
            Assert.True(B == M(1, 0));
            Assert.True(Sintra == M(1, 5));
        }

        [Fact]
        public void MatrixHelpersGiveDescribedResults()
        {
            Matrix m = M(2, 1, 2, 3, 4);
            Assert.Equal(2, MatrixSupport.Size(m, 1));
            Assert.True(MatrixSupport.Sum(m) == M(2, 4, 6));
            Assert.True(MatrixSupport.MeanMatrix(m, 1) == M(2, 2, 3));
            Assert.True(MatrixSupport.MeanMatrix(m, 2) == M(1, 1.5, 3.5));
            Assert.True(MatrixSupport.Ones(2, 1) == M(1, 1, 1));
            // Find returns the row indexes of matching entries, 0 and 2, and a matrix with no rows
            // when nothing matches.
            Assert.True(MatrixSupport.Find(M(1, 2, 0, 2), 2) == M(1, 0, 2));
            Assert.Equal(0, MatrixSupport.Find(m, 9).RowCount);
            Assert.True(MatrixSupport.GetMatrixByRow(M(1, 1, 1), m) == M(2, 3, 4, 3, 4));
            Assert.True(MatrixSupport.GetMatrixByColumn(M(1, 1), m) == M(1, 2, 4));
            // Each row of the first matrix is measured against each row of the second, and (3, 4)
            // lies 5 from the origin.
            Assert.True(MatrixSupport.GetDistanceMatrix(M(2, 0, 0, 3, 4), M(2, 0, 0)) == M(1, 0, 5));
            // Both rows hold tied minima: 1 twice in row 0 and 0 twice in row 1. The asserts show
            // that the first index of a tie is returned.
            Matrix ties = M(3, 5, 1, 1, 0, 7, 0);
            Assert.True(MatrixSupport.RetriveMinimumIndexesVector(ties, 2) == M(1, 1, 0));
            Assert.True(MatrixSupport.RetriveMinimumIndexesVector(ties, 1) == M(1, 1, 0, 1));
            Assert.True(MatrixSupport.RetrieveMinimumVector(ties, 1) == M(2, 1, 0));
            Assert.True(MatrixSupport.RetrieveMinimumVector(ties, 2) == M(3, 0, 1, 0));
            Assert.True(MatrixSupport.RetrieveMinimumColumnVector(ties) == M(3, 0, 1, 0));
            Assert.Equal(7, (double)MatrixSupport.Max(ties));
            Assert.Equal(0, (double)MatrixSupport.Min(ties));
            // Both ends of the interval are included.
            Assert.True(MatrixSupport.CreateInterval(2, 5) == M(4, 2, 3, 4, 5));
            Matrix swapped = m.Clone();
            MatrixSupport.ReplaceRows(swapped, 0, 1);
            Assert.True(swapped == M(2, 3, 4, 1, 2));
            // Entries equal to the value become 0 and all others become 1.
            Assert.True(MatrixSupport.FilterElements(M(3, 2, 5, 2), 2) == M(3, 0, 1, 0));
            Assert.True(MatrixSupport.Abs(M(2, -1, 2)) == M(2, 1, 2));
            Assert.True(MatrixSupport.AddColumn(m, M(2, 7, 8)) == M(3, 1, 2, 7, 3, 4, 8));

            Matrix row = null, col = null;
            // The row index counts from zero, so index 1 on a null matrix creates two rows and
            // leaves row 0 as zeros. The column index counts from one, so index 2 fills the second
            // column.
            MatrixSupport.CreateAndSetRow(ref row, M(2, 5, 6), 1);
            Assert.True(row == M(2, 0, 0, 5, 6));
            MatrixSupport.CreateAndSetColumn(ref col, M(2, 5, 6), 2);
            Assert.True(col == M(2, 0, 5, 0, 6));
        }

        [Fact]
        public void CreateAndSetRowAndColumnGrowAcrossAGap()
        {
            Matrix m = M(2, 1, 2, 3, 4);
            // Index 4 on a two-row matrix adds zero rows 2 and 3 before writing row 4.
            MatrixSupport.CreateAndSetRow(ref m, M(2, 8, 9), 4);
            Assert.True(m == M(2, 1, 2, 3, 4, 0, 0, 0, 0, 8, 9));

            m = M(1, 1, 2);
            // Column index 4 counts from one, so it fills the fourth column after two zero
            // columns.
            MatrixSupport.CreateAndSetColumn(ref m, M(2, 8, 9), 4);
            Assert.True(m == M(4, 1, 0, 0, 8, 2, 0, 0, 9));
        }

        [Fact]
        public void MatrixHelpersRejectBadArguments()
        {
            Matrix m = M(2, 1, 2, 3, 4);
            // Dimensions other than 1 and 2, mismatched column counts and a reversed interval all
            // raise ArgumentException.
            Assert.Throws<ArgumentException>(() => MatrixSupport.MeanMatrix(m, 3));
            Assert.Throws<ArgumentException>(() => MatrixSupport.Size(m, 3));
            Assert.Throws<ArgumentException>(() => MatrixSupport.RetriveMinimumIndexesVector(m, 3));
            Assert.Throws<ArgumentException>(() => MatrixSupport.RetrieveMinimumVector(m, 3));
            Assert.Throws<ArgumentException>(() => MatrixSupport.MultipleMatrixDistance(m, M(2, 1, 2)));
            Assert.Throws<ArgumentException>(() => MatrixSupport.GetDistanceMatrix(m, M(1, 1, 2)));
            Assert.Throws<ArgumentException>(() => MatrixSupport.GetEuclidDistance(M(2, 1, 2), M(1, 1)));
            Assert.Throws<ArgumentException>(() => MatrixSupport.CreateInterval(5, 2));
        }

        [Fact]
        public void RandomPermutationHoldsOneToNOnce()
        {
            Matrix p = RandomSupport.RandomPermutation(6);
            Assert.Equal(1, p.ColumnCount);
            // The values are sorted before comparing because their order is random, which checks
            // that each of 1 to 6 occurs exactly once.
            Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, Enumerable.Range(0, 6).Select(i => p[i, 0]).OrderBy(x => x));
        }
    }
}
