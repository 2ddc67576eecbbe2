/*
 * Declares a class whose only member is an empty public parameterless constructor.
 */
using MathNet.Numerics.LinearAlgebra;

public class FCMClass
{
    public FCMClass() { }
}
