/*
 * In Awake, activates the track for the saved level, unparents it, gives its level data and spline
 * to the UI manager and spline animator, then destroys this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enable_Track : MonoBehaviour
{
    public List<GameObject> Tracks = new List<GameObject>();

    public int Selected_Track;

    public SplineAnimator SA;

    public UI_Manager UM;

    void Awake ()
    {
        // Levels count from 1, so level 1 uses Tracks[0].
        Selected_Track = PlayerPrefs.GetInt("Selected_Level", 1);

        Tracks[Selected_Track - 1].SetActive(true);

        Tracks[Selected_Track - 1].transform.SetParent(null);

        UM.LD = Tracks[Selected_Track - 1].GetComponent<Track_Data>().LD;

        SA.spline = Tracks[Selected_Track - 1].GetComponent<Track_Data>().S;

        Destroy(gameObject);
    }
}
