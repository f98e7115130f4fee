/*
 * Marks an object that Blocking_Prevention may fade; isBlocking is set true on Awake.
 */
using UnityEngine;

public class Block_Data : MonoBehaviour {

    public bool isBlocking;

    void Awake()
    {
        isBlocking = true;
    }
}
