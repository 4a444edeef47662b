using UnityEngine;
using Xunit;

// Engine state is static: tests run one at a time, each from a clean engine with the example's scenes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        SDK.Api.ConstantSdk.listMoreApp = null;
        Scenes.Register();
    }

    protected static AudioSource Sound(string name) => AudioControl.Instance.sounds.First(s => s.clip.name == name);

    protected static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++)
            Engine.RunFrame(seconds);
    }
}
