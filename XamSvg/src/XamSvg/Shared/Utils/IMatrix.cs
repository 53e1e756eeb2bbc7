/*
 * Abstracts a 2D affine matrix held as six floats, which can be built by translate, scale, skew
 * and rotate steps, inverted, cloned and applied to points.
 */
using System;
using System.Drawing;

namespace XamSvg.Shared.Utils
{
    public interface IMatrix : IDisposable
    {
        void Concat(IMatrix matrix);

        /// <summary>
        /// The six values fill two rows of three: r11 to r13, then r21 to r23.
        /// </summary>
        void SetValues(float r11, float r12, float r13, float r21, float r22, float r23);

        (float r11, float r12, float r13, float r21, float r22, float r23) GetValues();

        void Translate(float tx, float ty);

        void Scale(float sx, float sy);

        void Skew(float v1, float v2);

        void Rotate(float angleDeg);

        IMatrix Invert();

        /// <summary>
        /// Transform a point to output coordinates
        /// </summary>
        PointF TransformPoint(PointF point);

        IMatrix Clone();
    }
}
