/*
 * Supplies an empty public parameterless constructor for the partial kMeansClusterClass.
 */
using MathNet.Numerics.LinearAlgebra;

public partial class kMeansClusterClass
{
    public kMeansClusterClass() { }
}
