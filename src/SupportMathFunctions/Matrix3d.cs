/*
 * Holds a stack of z matrices, each x by y, reachable by slice index through the indexer. Ones3d
 * builds the same stack with every slice replaced by one built with fill value 1.
 */
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;


namespace SupportMathFunctions
{
    public class Matrix3d
    {
        public Matrix[] data;
        public Matrix3d(int x, int y, int z)
        {
            data = new Matrix[z];
            for(int i = 0;i<z;i++)
            {
                data[i] = new Matrix(x, y);
            }
        }
        public static Matrix3d Ones3d(int x, int y, int z)
        {
            Matrix3d m = new Matrix3d(x, y, z);
            for(int i = 0;i<z;i++)
            {
                // This replaces the slice allocated by the constructor with a matrix built from
                // the three-argument constructor with value 1.
                m.data[i] = new Matrix(x,y,1);
            }
            return m;
        }
        public Matrix this[int i]
        {
            get
            {                                
                return data[i];
            }
            set
            {
                data[i] = value;
            }
        }
    }
}
