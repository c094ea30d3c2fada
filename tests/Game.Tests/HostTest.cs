using UnityEngine;
using Xunit;

// The game keeps statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, with the levels of the example registered.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
        Host.Scene("menu", null);
        Host.Scene("buildings", Scenes.Race);
        ScoreSystem.GameEnd = false;
    }
}
