/*
 * Checks three VoxelBusters.Utility helpers. AddComponentIfDoesntExist returns the component
 * already on the object instead of adding another. The two-flag GetComponentsInChildren overload
 * filters by inactive children and by the parent's own component. AndroidManifestGenerator.Feature
 * keeps its constructor arguments.
 */
using UnityEngine;
using VoxelBusters.Utility;
using Xunit;

public class VoxelBustersTests : EngineTest {

	[Fact]
	public void AddComponentIfDoesntExistNeverAddsASecond() {
		GameObject go = new GameObject("Go");
		Rigidbody body = go.AddComponentIfDoesntExist<Rigidbody>();
		Assert.Same(body, go.AddComponentIfDoesntExist<Rigidbody>());
		Assert.Single(go.transform.GetComponentsInChildren<Rigidbody>(true));
	}

	[Fact]
	public void GetComponentsInChildrenTakesInactiveChildrenAndTheParentOnlyWhenAsked() {
		GameObject parent = new GameObject("Parent");
		parent.AddComponent<Rigidbody>();
		GameObject child = new GameObject("Child");
		Rigidbody childBody = child.AddComponent<Rigidbody>();
		child.transform.parent = parent.transform;
		GameObject hidden = new GameObject("Hidden");
		hidden.AddComponent<Rigidbody>();
		hidden.transform.parent = parent.transform;
		hidden.SetActive(false);
		// Parent, active child and inactive child each hold one Rigidbody. The first flag admits
		// the inactive child and the second the parent itself, giving 3 with both, 2 with either
		// one, and just the active child's body with neither.
		Assert.Equal(3, parent.transform.GetComponentsInChildren<Rigidbody>(true, true).Length);
		Assert.Equal(2, parent.transform.GetComponentsInChildren<Rigidbody>(true, false).Length);
		Assert.Equal(2, parent.transform.GetComponentsInChildren<Rigidbody>(false, true).Length);
		Assert.Equal(new[] { childBody }, parent.transform.GetComponentsInChildren<Rigidbody>(false, false));
	}

	[Fact]
	public void FeatureKeepsItsNameAndRequiredFlag() {
		AndroidManifestGenerator.Feature feature = new AndroidManifestGenerator.Feature("android.hardware.camera", true);
		Assert.Equal("android.hardware.camera", feature.Name);
		Assert.True(feature.Required);
	}
}
