using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of every test class: a fresh engine, prefs and static game state for each test.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
        Ad.interstitial = null;
        Store_Script.Level_Request = false;
    }
}
