using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PoolTests {
	[Fact]
	public void AnAxeFliesReturnsToThePoolAndIsHandedOutAgain() {
		Engine.Reset();
		GameObject hero = new GameObject("Hero");
		GameObject thrower = new GameObject("Thrower");
		thrower.transform.parent = hero.transform;
		GameObject axe = new GameObject("Axe");
		axe.AddComponent<Rigidbody>();
		axe.AddComponent<AudioSource>();
		axe.AddComponent<AxeBehavior>();
		Engine.Register(axe);
		ObjectPool pool = hero.AddComponent<ObjectPool>();
		pool.objectPrefabs = new[] { axe };
		Engine.Frame();

		GameObject thrown = pool.GetObjectForType("Axe", thrower.transform, false);
		for (int i = 0; i < 10; i++) Engine.Frame();
		Assert.True(thrown.transform.position.z > 1);
		for (int i = 0; i < 60 * 60; i++) Engine.Frame();
		Assert.False(thrown.active);

		Assert.Same(thrown, pool.GetObjectForType("Axe", thrower.transform, true));
		Assert.True(thrown.active);
		Assert.Single(Engine.objects.FindAll(g => g.name == "Axe"));
	}
}
