/*
 * Sends level analytics events through GoogleAnalyticsV4: a skip event when the walkthrough is
 * skipped and, half a second after completion, the number of videos counted during the level.
 */
using UnityEngine;

public class Extra_Tracking : MonoBehaviour
{
    public GoogleAnalyticsV4 GAV4;

    public int Selected_Level;

    public int Video_Count;
    void Start ()
    {
        Video_Count = 0;
        // Defaults to level 1 when no level has been saved; it is read once, here.
        Selected_Level = PlayerPrefs.GetInt("Selected_Level", 1);
	}

    public void Video_Count_Increase()
    {
        Video_Count++;
    }

    public void OnSkipping_Walkthrough()
    {
        // With level 3 the action reads Level 3 Skip.
        GAV4.LogEvent(new EventHitBuilder()
                           .SetEventCategory("Walkthrough")
                           .SetEventAction("Level " + Selected_Level + " Skip"));
    }

    public void OnCompleting()
    {
        Invoke("Send_Counts_Now", 0.5f);
    }

    void Send_Counts_Now()
    {
        GAV4.LogEvent(new EventHitBuilder()
                          .SetEventCategory("Video Counts")
                          .SetEventAction("Level " + Selected_Level + " - " + Video_Count));
    }
}
