/*
 * Checks Animations tweens by advancing frames through the World base class and then reading
 * positions, scales, alpha and callback counts.
 */
using UnityEngine;
using Xunit;

public class AnimationsTests : World
{
	[Fact]
	public void AMoveWaitsItsDelayEndsOnItsTargetAndCallsBackOnce()
	{
		GameObject box = new GameObject("Box");
		int calls = 0;
		Animations.Move(box, Vector3.zero, new Vector3(2f, 0f, 0f), 0.5f, 0.5f, _EaseType.easeOutBounce, 0, false, false, delegate(object obj) { calls++; Assert.Same(box, obj); });
		// 29 frames of 1/60 s is about 0.48 s, which is still inside the 0.5 s delay, so the box
		// must not have moved yet.
		Frames(29);
		Assert.Equal(0f, box.transform.position.x);
		Frames(60);
		Assert.Equal(2f, box.transform.position.x);
		Assert.Equal(1, calls);
	}

	[Fact]
	public void PingPongComesBackEachLoopAndForeverNeverEnds()
	{
		GameObject box = new GameObject("Box"), spinner = new GameObject("Spinner");
		int calls = 0;
		Animations.Scale(box, Vector3.one, new Vector3(2f, 2f, 2f), 0.25f, 0f, _EaseType.linear, 1, false, true, delegate(object obj) { calls++; });
		Animations.Fade(spinner.AddComponent<GUIText>().gameObject, 1f, 0f, 0.25f, 0f, _EaseType.linear, -1, false, false, delegate(object obj) { calls++; });
		// 45 frames is 0.75 s and 60 frames is 1 s. With 0.25 s legs, the scale is expected at its
		// far end and then back at its start, having called back only once.
		Frames(45);
		Assert.Equal(2f, box.transform.localScale.x, 2);
		Frames(15);
		Assert.Equal(1f, box.transform.localScale.x, 2);
		Assert.Equal(1, calls);
		Frames(8);
		Assert.Equal(0.5f, spinner.guiText.material.color.a, 1);
		Assert.Equal(1, calls);
	}

	[Fact]
	public void TheTweensOfADestroyedObjectStop()
	{
		GameObject box = new GameObject("Box");
		bool called = false;
		Animations.Colour(box.AddComponent<Renderer>().gameObject, Color.white, Color.red, 0.5f, 0f, _EaseType.linear, 0, false, false, delegate(object obj) { called = true; });
		Object.Destroy(box);
		Frames(60);
		Assert.False(called);
	}
}
