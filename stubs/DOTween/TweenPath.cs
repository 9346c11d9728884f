// Stand-in for DOTween's path geometry (DOTween plug-in, not available here).
using System;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenPath
    {
        private const int SamplesPerSegment = 10;

        private readonly Vector3[] waypoints;
        private readonly PathType type;
        private readonly PathMode mode;
        private Vector3[] points;
        private float[] lengths;

        public TweenPath(Vector3[] waypoints, PathType type, PathMode mode)
        {
            this.waypoints = (Vector3[]) waypoints.Clone();
            this.type = type;
            this.mode = mode;
        }

        public bool HasStart
        {
            get { return points != null; }
        }

        public float Length
        {
            get { return lengths[lengths.Length - 1]; }
        }

        public void SetStart(Vector3 start)
        {
            points = new Vector3[waypoints.Length + 1];
            points[0] = start;
            Array.Copy(waypoints, 0, points, 1, waypoints.Length);
            int samples = Math.Max(1, (points.Length - 1) * SamplesPerSegment);
            lengths = new float[samples + 1];
            Vector3 previous = PointAt(0);
            for (int i = 1; i <= samples; i++)
            {
                Vector3 point = PointAt((float) i / SamplesPerSegment);
                lengths[i] = lengths[i - 1] + Vector3.Distance(previous, point);
                previous = point;
            }
        }

        public Vector3 PositionAt(float fraction)
        {
            return PointAt(ParamAt(fraction));
        }

        public Quaternion LookRotation(float fraction, float lookAhead)
        {
            float ahead = Math.Max(lookAhead, 0.001f);
            Vector3 from = PositionAt(fraction);
            Vector3 to = PositionAt(fraction + ahead);
            if (fraction + ahead > 1)
            {
                from = PositionAt(1 - ahead);
                to = PositionAt(1);
            }
            Vector3 dir = to - from;
            if (mode == PathMode.TopDown2D)
            {
                return Quaternion.Euler(0, 0, (float) (Math.Atan2(dir.y, dir.x) * 180 / Math.PI) - 90);
            }
            float flat = (float) Math.Sqrt(dir.x * dir.x + dir.z * dir.z);
            return Quaternion.Euler((float) (-Math.Atan2(dir.y, flat) * 180 / Math.PI), (float) (Math.Atan2(dir.x, dir.z) * 180 / Math.PI), 0);
        }

        private float ParamAt(float fraction)
        {
            float distance = Math.Max(0, Math.Min(1, fraction)) * Length;
            int low = 0;
            int high = lengths.Length - 1;
            while (high - low > 1)
            {
                int mid = (low + high) / 2;
                if (lengths[mid] <= distance)
                {
                    low = mid;
                }
                else
                {
                    high = mid;
                }
            }
            float span = lengths[high] - lengths[low];
            float part = span > 0 ? (distance - lengths[low]) / span : 0;
            return (low + part) / SamplesPerSegment;
        }

        private Vector3 PointAt(float param)
        {
            int last = points.Length - 1;
            if (last == 0)
            {
                return points[0];
            }
            int i = Math.Min((int) Math.Floor(param), last - 1);
            float t = param - i;
            Vector3 p1 = points[i];
            Vector3 p2 = points[i + 1];
            if (type == PathType.Linear)
            {
                return p1 + (p2 - p1) * t;
            }
            Vector3 p0 = points[Math.Max(i - 1, 0)];
            Vector3 p3 = points[Math.Min(i + 2, last)];
            float t2 = t * t;
            float t3 = t2 * t;
            return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t2 + (3 * p1 - p0 - 3 * p2 + p3) * t3);
        }
    }
}
