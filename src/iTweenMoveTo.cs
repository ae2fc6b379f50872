/*
 * Moves this object to the position in amount, with the timing, loop and events set on the base.
 */
using UnityEngine;

public class iTweenMoveTo : iTweenBase 
{
	public override void AnimateiTween()
	{
		iTween.MoveTo(gameObject,GetHashTableForAnimation("position"));
	}
}
