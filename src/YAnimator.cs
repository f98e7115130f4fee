using UnityEngine;

public class YAnimator : MonoBehaviour
{
    public float passedTime;
    public float yOffset;
    public float speed;

    Vector3 normalPosition;
    // Use this for initialization
    void Start()
    {
        // The base position is captured once, so later moves by other code are overwritten each
        // frame.
        normalPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        passedTime += Time.deltaTime * speed;
        // The object bobs within ±yOffset. speed is in radians per second, giving a period of
        // 2π/speed.
        this.transform.position = normalPosition + Vector3.up * yOffset * Mathf.Sin(passedTime);
    }
}
