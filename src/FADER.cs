/*
 * Declares two enums: _EaseType names the easing curves that Animations.Fade and Animations.Move
 * take, and eFadeConditions lists four fade modes, from no fade to fading in and out.
 */
using UnityEngine;

public enum _EaseType
{ 
	linear,
	easeInQuad, 
	easeInCubic, 
	easeInQuart, 
	easeInQuint, 
	easeInSine, 
	easeInExpo, 
	easeInCirc, 
	easeInBounce, 
	easeInBack, 
	easeInElastic, 
	easeOutQuad, 
	easeOutCubic, 
	easeOutQuart, 
	easeOutQuint, 
	easeOutSine, 
	easeOutExpo, 
	easeOutCirc, 
	easeOutBounce, 
	easeOutBack, 
	easeOutElastic, 
	easeInOutQuad, 
	easeInOutCubic, 
	easeInOutQuart, 
	easeInOutQuint, 
	easeInOutSine, 
	easeInOutExpo, 
	easeInOutCirc,
	easeInOutBounce, 
	easeInOutBack, 
	easeInOutElastic,
	spring,
	clerp
}

public enum eFadeConditions
{
	NoFade,
	FadeInOnly,
	FadeOutOnly,
	FadeInAndOut
}
