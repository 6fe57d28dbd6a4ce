using UnityEngine;
using Xunit;

// The stand-in engine's scene, Screen and Time are static, as Unity's are: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the engine: each test starts from an empty scene.</summary>
public abstract class Scene
{
	protected Scene() { Application.LoadLevel("test"); }

	/// <summary>A new object of the scene holding a new component of type T.</summary>
	protected static T Make<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}
}
