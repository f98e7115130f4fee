using UnityEngine;

public class SplineAnimatorGravity : MonoBehaviour {

    /*you NEED a spline*/
    public Spline spline;

    /*variables for the gravity and the gravity vel*/
    public float gravityConstant = 9.81f;

    public int iterations = 5;


	void FixedUpdate () {
        if (GetComponent<Rigidbody>() == null || spline == null)
            return;

        /*Converting shortest to connection to approximated gravity vector*/
        Vector3 gravVect = (spline.GetShortestConnection(GetComponent<Rigidbody>().position, iterations));
        // Scaling the connection by d^-3 gives a force of size gravityConstant*mass/d². For
        // example, d=2 gives a quarter. A distance of zero gives an infinite factor.
        float approxDistance = Mathf.Pow(gravVect.magnitude, -3);
        // Multiplying by mass makes the resulting acceleration independent of the body's mass.
        GetComponent<Rigidbody>().AddForce(gravVect *  approxDistance * gravityConstant * GetComponent<Rigidbody>().mass);
	}
}
