/*
 * Holds static matrix fields for the class's other partial parts; being static, each has one copy
 * shared by every instance.
 */
using MathNet.Numerics.LinearAlgebra;

public partial class kMeansClusterClass
{
    private static Matrix y;
    private static Matrix tempSize;
    private static Matrix p;
    private static Matrix temp;
    private static Matrix c;
    private static Matrix d;
    private static Matrix g;
    private static Matrix f;
    private static Matrix tempf;
}
