/*
 * Declares a class with private static fields that every instance shares: twenty of type Matrix
 * and two, _iV and _V, of type Matrix3d.
 */
using MathNet.Numerics.LinearAlgebra;
using SupportMathFunctions;

public class EMGMClass
{
    private static Matrix L;
    private static Matrix tempVectorM;
    private static Matrix W;
    private static Matrix M;
    private static Matrix Lo;
    private static Matrix niter;
    private static Matrix diff;
    private static Matrix idf;
    private static Matrix ids;
    private static Matrix a;
    private static Matrix S;
    /// <summary>
    /// _iV and _V are typed Matrix3d rather than Matrix, unlike every other field here.
    /// </summary>
    private static Matrix3d _iV;
    private static Matrix mo;
    private static Matrix mx;
    private static Matrix mxinv;
    private static Matrix temp;
    private static Matrix dXM;
    private static Matrix pl;
    private static Matrix3d _V;
    private static Matrix tempV;
    private static Matrix tempVV;
    private static Matrix E;
    /// <summary>
    /// The constructor assigns no fields, so each static field keeps its default value.
    /// </summary>
    public EMGMClass() { }
}
