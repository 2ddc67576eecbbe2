using System;
using InputConversionUtility;
using MathNet.Numerics.LinearAlgebra;
using SupportMathFunctions;

namespace Clustering
{
    public class Program
    {
        /// <summary>
        /// Reads INPUT.csv, clusters its rows into K groups with k-means (the first K rows as
        /// seeds), writes the rows with their cluster index to OUTPUT.csv and prints the k-means
        /// and fuzzy c-means centres.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project examples/Clustering -- INPUT.csv OUTPUT.csv K");
                return 2;
            }

            Matrix points;
            try
            {
                points = Utility.FromFileToMatrix(args[0]);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }

            int k = int.Parse(args[2]);
            Matrix centres = null;
            Utility.FromMatrixToFile(kMeans.kMeansCluster(ref centres, points, k, false), args[1]);

            Console.WriteLine("k-means centres:");
            Console.WriteLine(centres);
            Console.WriteLine("fuzzy c-means centres:");
            Console.WriteLine(FCM.FCMMain(points, k));
            return 0;
        }
    }
}
