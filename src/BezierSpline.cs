using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// A chain of cubic Bezier curves, one stroke of a letter on the floor. Curve k runs from
    /// points[3k] to points[3k + 3], with points[3k + 1] and points[3k + 2] as its handles, so
    /// there are 3 * curves + 1 points.
    /// </summary>
    public class BezierSpline : MonoBehaviour
    {
        public Vector3[] points;

        /// <summary>
        /// t runs from 0 at the first point to 1 at the last, each curve taking an equal share.
        /// </summary>
        public Vector3 GetPoint(float t)
        {
            int curveCnt = (points.Length - 1) / 3;
            t = t * curveCnt;
            int curve = (int)t;
            if (curve >= curveCnt)
            {
                curve = curveCnt - 1;
            }
            t = t - curve;

            int i = curve * 3;
            float u = 1f - t;
            return points[i] * (u * u * u) + points[i + 1] * (3f * u * u * t)
                + points[i + 2] * (3f * u * t * t) + points[i + 3] * (t * t * t);
        }
    }
}
