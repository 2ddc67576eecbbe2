/*
 * Declares a class with fifteen private static Matrix fields and an empty constructor.
 */
using MathNet.Numerics.LinearAlgebra;

public class DunnClass
{
    /// <summary>
    /// Every field here is static, so all DunnClass instances share one value per field.
    /// </summary>
    private static Matrix N;
    private static Matrix D;
    private static Matrix c;
    private static Matrix labels;
    private static Matrix st;
    private static Matrix sw;
    private static Matrix sb;
    private static Matrix cintra;
    private static Matrix cinter;
    private static Matrix dbstemp;
    private static Matrix R;
    private static Matrix dbs;
    private static Matrix tempk;
    private static Matrix temp;
    private static Matrix S;
    public DunnClass() { }
}
