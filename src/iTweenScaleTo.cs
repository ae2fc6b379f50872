/*
 * Scales this object to the scale in amount; the callback overrides only forward to the base
 * events.
 */
using UnityEngine;

public class iTweenScaleTo : iTweenBase 
{
	public override void AnimateiTween()
	{
		iTween.ScaleTo(gameObject,GetHashTableForAnimation("scale"));
	}
	protected override void onStart()
	{
		base.onStart();
	}
	protected override void onComplete()
	{
		base.onComplete();
	}
}
