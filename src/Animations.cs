/*
 * Tweens an object's position, rotation, scale, alpha or colour by queuing a closure that maps
 * progress from 0 to 1 onto the object. Each public call only builds a Tween record through Add.
 * One runner component, made on first use and kept across level loads, steps every queued record
 * in Update and applies the eased progress.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void AnimationCallback(object obj);

// Tweens: each call moves a value of the object from one end to the other over time, after a delay.
// A loop count of -1 repeats forever and 0 runs once; ping-pong comes back to the start each time.
// The callback is called once, with the object, when the tween ends. A runner object steps the tweens
// each frame; the tweens of a destroyed object stop.
public class Animations : MonoBehaviour
{
	private class Tween
	{
		public GameObject mObject;
		public System.Action<float> mApply;
		public float mTime;
		public float mDelay;
		public float mElapsed;
		public _EaseType mEaseType;
		/// <summary>
		/// Legs still to play, or -1 for endless. One leg is one pass in one direction.
		/// </summary>
		public int mLegsLeft;
		public bool mPingPong;
		public bool mBackward;
		public AnimationCallback mCallback;
	}
	
	private static Animations mRunner;
	private List<Tween> mTweens = new List<Tween>();
	
	public static void Move(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loopCount, bool flag, bool pingPong, AnimationCallback callback)
	{
		Add(obj, delegate(float t) { obj.transform.position = Vector3.Lerp(from, to, t); }, time, delay, easeType, loopCount, pingPong, callback);
	}
	
	public static void Rotate(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loopCount, bool flag, bool pingPong, AnimationCallback callback)
	{
		Add(obj, delegate(float t) { obj.transform.eulerAngles = Vector3.Lerp(from, to, t); }, time, delay, easeType, loopCount, pingPong, callback);
	}
	
	public static void Scale(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loopCount, bool flag, bool pingPong, AnimationCallback callback)
	{
		Add(obj, delegate(float t) { obj.transform.localScale = Vector3.Lerp(from, to, t); }, time, delay, easeType, loopCount, pingPong, callback);
	}
	
	// Fades the alpha of the object's GUIText, GUITexture or renderer.
	public static void Fade(GameObject obj, float from, float to, float time, float delay, _EaseType easeType, int loopCount, bool flag, bool pingPong, AnimationCallback callback)
	{
		Add(obj, delegate(float t)
		{
			// Fade reads the current colour each frame and changes only its alpha.
			Color colour = GetColour(obj);
			colour.a = Mathf.Lerp(from, to, t);
			SetColour(obj, colour);
		}, time, delay, easeType, loopCount, pingPong, callback);
	}
	
	public static void Colour(GameObject obj, Color from, Color to, float time, float delay, _EaseType easeType, int loopCount, bool flag, bool pingPong, AnimationCallback callback)
	{
		Add(obj, delegate(float t) { SetColour(obj, Color.Lerp(from, to, t)); }, time, delay, easeType, loopCount, pingPong, callback);
	}
	
	private static Color GetColour(GameObject obj)
	{
		if(obj.guiText)
			return obj.guiText.material.color;
		if(obj.guiTexture)
			return obj.guiTexture.color;
		// Reading renderer.material gives the renderer its own copy, so the fade leaves other
		// users of the shared material untouched.
		if(obj.renderer)
			return obj.renderer.material.color;
		return Color.white;
	}
	
	private static void SetColour(GameObject obj, Color colour)
	{
		if(obj.guiText)
			obj.guiText.material.color = colour;
		else if(obj.guiTexture)
			obj.guiTexture.color = colour;
		else if(obj.renderer)
			obj.renderer.material.color = colour;
	}
	
	private static void Add(GameObject obj, System.Action<float> apply, float time, float delay, _EaseType easeType, int loopCount, bool pingPong, AnimationCallback callback)
	{
		if(!mRunner)
		{
			GameObject runner = new GameObject("Animations");
			DontDestroyOnLoad(runner);
			mRunner = runner.AddComponent<Animations>();
		}
		Tween tween = new Tween();
		tween.mObject = obj;
		tween.mApply = apply;
		tween.mTime = time;
		tween.mDelay = delay;
		tween.mEaseType = easeType;
		// loopCount 0 without ping-pong gives 1 leg. loopCount 2 with ping-pong gives (2+1)*2 = 6
		// legs, three round trips. -1 stays -1 and never counts down to 0.
		tween.mLegsLeft = loopCount < 0 ? -1 : (loopCount + 1) * (pingPong ? 2 : 1);
		tween.mPingPong = pingPong;
		tween.mCallback = callback;
		mRunner.mTweens.Add(tween);
	}
	
	void Update()
	{
		// Loops over a copy because tweens are removed during the loop, and callbacks may add new
		// ones.
		foreach(Tween tween in mTweens.ToArray())
		{
			// The tween of a destroyed object is dropped without its callback.
			if(!tween.mObject)
			{
				mTweens.Remove(tween);
				continue;
			}
			tween.mElapsed += Time.deltaTime;
			if(tween.mElapsed < tween.mDelay)
				continue;
			// A zero time jumps straight to the end.
			float t = tween.mTime > 0f ? Mathf.Clamp01((tween.mElapsed - tween.mDelay) / tween.mTime) : 1f;
			float eased = Ease(tween.mEaseType, t);
			tween.mApply(tween.mBackward ? 1f - eased : eased);
			if(t < 1f)
				continue;
			// Resetting elapsed to the delay rather than 0 means the delay is waited only once,
			// before the first leg.
			tween.mElapsed = tween.mDelay;
			// Ping-pong flips direction after each leg; otherwise every leg runs forward.
			tween.mBackward = tween.mPingPong && !tween.mBackward;
			// Removed before the callback runs, so a callback may start a new tween on the same
			// object.
			if(tween.mLegsLeft > 0 && --tween.mLegsLeft == 0)
			{
				mTweens.Remove(tween);
				if(tween.mCallback != null)
					tween.mCallback(tween.mObject);
			}
		}
	}
	
	private static float Ease(_EaseType easeType, float t)
	{
		switch(easeType)
		{
			case _EaseType.easeInQuad:
				return t * t;
			case _EaseType.easeOutQuad:
				// For example, t = 0.5 gives 0.75.
				return -t * (t - 2f);
			case _EaseType.easeOutCirc:
				return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
			case _EaseType.easeOutBounce:
				// Four parabolic arcs. At t = 1 the last one gives 7.5625 × (0.125/2.75)² +
				// 0.984375 = 1, so every listed ease ends exactly at 1.
				if(t < 1f / 2.75f)
					return 7.5625f * t * t;
				if(t < 2f / 2.75f)
					return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if(t < 2.5f / 2.75f)
					return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			// Any other ease type is linear.
			default:
				return t;
		}
	}
}
