using UnityEngine;

/// <summary>
/// A source object and target objects set in the inspector; no behaviour of its own.
/// </summary>
public class SelectedObject : MonoBehaviour {

    public GameObject getMatFrom;
    public GameObject[] setMatOn;

    public SelectedObject() {

    }
}
