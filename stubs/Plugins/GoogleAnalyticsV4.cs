// Stand-in for the Google Analytics v4 plug-in: each hit is printed to the log instead of being sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("Analytics screen: " + title);
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Debug.Log("Analytics event: " + builder.category + " / " + builder.action);
    }
}

public class EventHitBuilder
{
    internal string category, action;

    public EventHitBuilder SetEventCategory(string category)
    {
        this.category = category;
        return this;
    }

    public EventHitBuilder SetEventAction(string action)
    {
        this.action = action;
        return this;
    }
}
