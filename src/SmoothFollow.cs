using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]
public class SmoothFollow : MonoBehaviour
{
    // The target we are following
    public Transform target;
    public Transform[] targets;
    // The distance in the x-z plane to the target
    public float distance = 10.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;


    // How much we 
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // Only the height is damped; the x and z position is set directly each frame.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Places the camera distance units behind the target along the damped heading.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }

    public void InstantLookAt(Transform t) {
        target = t;
        float tempHeightDamping = heightDamping;
        float tempRotationDamping = rotationDamping;

        // Lerp clamps t to 1, so at 500 any frame time of 0.002 s or more makes the camera jump
        // straight to its goal.
        heightDamping = rotationDamping = 500;

        // Runs once now so the snap happens before the normal damping is restored.
        LateUpdate();

        heightDamping = tempHeightDamping;
        rotationDamping = tempRotationDamping;
    }

    public void SetTarget(Transform t) {
        target = t;
    }
    public void SetTarget(int i, float d, float h) {
        // An index outside targets is ignored and nothing changes.
        if(i<targets.Length && i>=0) {
            distance = d;
            height = h;
            // With no previous target the camera snaps, at the new distance and height, instead
            // of swinging in from wherever it was.
            if(target == null) {
                InstantLookAt(targets[i]);
            }
            target = targets[i];
        } 
    }
    public void SetTarget(Transform t, float d, float h) {
        target = t;
        distance = d;
        height = h;
    }
}
