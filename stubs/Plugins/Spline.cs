// Stand-in for the Spline plug-in: a Catmull-Rom curve through the child nodes marked with SplineControlNode.
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour
{
    // t runs 0..1 spread evenly over the segments between nodes.
    public Vector3 GetPositionOnSpline(float t)
    {
        return Position(Nodes(), t);
    }

    public Quaternion GetOrientationOnSpline(float t)
    {
        Vector3[] p = Nodes();
        const float h = 0.001f;
        return Quaternion.LookRotation(Position(p, Mathf.Clamp01(t + h)) - Position(p, Mathf.Clamp01(t - h)));
    }

    // Vector from point to the nearest point of the curve: coarse samples, then refined around the best.
    public Vector3 GetShortestConnection(Vector3 point, int iterations)
    {
        Vector3[] p = Nodes();
        int samples = Mathf.Max(1, p.Length - 1) * 10;
        float step = 1f / samples;
        float best = 0;
        float bestDist = float.MaxValue;
        void Try(float t)
        {
            float d = Vector3.Distance(point, Position(p, t));
            if (d < bestDist)
            {
                bestDist = d;
                best = t;
            }
        }
        for (int i = 0; i <= samples; i++)
            Try(i * step);
        for (int i = 0; i < iterations; i++)
        {
            step *= 0.5f;
            float centre = best;
            Try(Mathf.Clamp01(centre - step));
            Try(Mathf.Clamp01(centre + step));
        }
        return Position(p, best) - point;
    }

    Vector3[] Nodes()
    {
        List<Vector3> nodes = new List<Vector3>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.GetComponent<SplineControlNode>())
                nodes.Add(child.position);
        }
        return nodes.ToArray();
    }

    static Vector3 Position(Vector3[] p, float t)
    {
        if (p.Length == 1)
            return p[0];
        int segments = p.Length - 1;
        float f = Mathf.Clamp01(t) * segments;
        int s = Mathf.Min(Mathf.FloorToInt(f), segments - 1);
        float u = f - s;
        // End points are duplicated so the curve still passes through the first and last node.
        Vector3 p0 = p[Mathf.Max(s - 1, 0)], p1 = p[s], p2 = p[s + 1], p3 = p[Mathf.Min(s + 2, segments)];
        return (p1 * 2
            + (p2 - p0) * u
            + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (u * u)
            + (p1 * 3 - p0 - p2 * 3 + p3) * (u * u * u)) * 0.5f;
    }
}

// Marks a child of a Spline as one of its control nodes.
public class SplineControlNode : MonoBehaviour {}
