// Stand-in for Direct2D's D2D1::Matrix3x2F: the six floats of a 3x2 matrix, as Module1.8.cs multiplies them.
namespace D2D1 {
    internal struct Matrix3x2F {
        public float _11, _12, _21, _22, _31, _32;
    }
}
