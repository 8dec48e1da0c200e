using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in and the scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from an empty scene; Steps runs frames at 60 a second.</summary>
public abstract class Scene
{
    protected Scene() { SceneManager.NewScene(); }

    protected static void Steps(int frames, float deltaTime = 1f / 60f)
    {
        for (int i = 0; i < frames; i++) SceneManager.Step(deltaTime);
    }
}
