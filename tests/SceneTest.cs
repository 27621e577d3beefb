using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene, cleared PlayerPrefs and the game's starting state.</summary>
public abstract class SceneTest
{
	protected const float Frame = 0.1f;

	protected SceneTest()
	{
		Host.NewScene("game");
		PlayerPrefs.DeleteAll();
		StatesCS.ltl = StatesCS.hitcount = StatesCS.arrowhitcount = 0;
		StatesCS.arrowloaded = StatesCS.zeuspowercharged = StatesCS.zeusattacking = StatesCS.arrowcharged = false;
		StatesCS.superattack = 1;
	}

	protected static bool Logged(string line) => Host.log.Contains(line);
}
