/*
 * Rotates this object to the rotation in amount; the overrides only pass the callbacks on to the
 * base events.
 */
using UnityEngine;

public class iTweenRotateTo : iTweenBase 
{
	public override void AnimateiTween()
	{
		iTween.RotateTo(gameObject,GetHashTableForAnimation("rotation"));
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
