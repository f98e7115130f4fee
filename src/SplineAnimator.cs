/*
 * Moves this object along a spline. Time scaled by speed accumulates in passedTime, offSet is
 * added, and the sum is wrapped into 0..1 by wrapMode. Position and orientation are then read from
 * the spline at that same parameter.
 */
using UnityEngine;

public class SplineAnimator : MonoBehaviour {

    /*You NEED a reference to a spline*/
    public Spline spline;

    public float offSet, passedTime;
    public float speed = 1f;
    public WrapMode wrapMode = WrapMode.Once;

    void FixedUpdate () {

        /*advancing time*/
        passedTime += Time.deltaTime * speed;

        /*setting the obj position and rotation*/
        transform.position = spline.GetPositionOnSpline(
            WrapValue(passedTime + offSet, 0, 1, wrapMode)
            );

        transform.rotation = spline.GetOrientationOnSpline(
            WrapValue(passedTime + offSet, 0, 1, wrapMode)
            );

	}

    /// <summary>
    /// Maps v into [start, end]. Once and ClampForever clamp (1.3 → 1), Default and Loop repeat
    /// (1.3 → 0.3), and PingPong reflects (1.3 → 0.7). Any other mode returns v unchanged.
    /// </summary>
    float WrapValue(float v, float start, float end, WrapMode wMode) {
        switch (wMode) {
            case WrapMode.ClampForever:
            case WrapMode.Once:
                return Mathf.Clamp(v, start, end);
            case WrapMode.Default:
            case WrapMode.Loop:
                return Mathf.Repeat(v, end - start)+start;
            case WrapMode.PingPong:
                return Mathf.PingPong(v, end - start)+start;
            default:
                return v;
        }
    }
}
