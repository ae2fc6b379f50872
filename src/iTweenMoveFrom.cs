/*
 * Animates this object from amount, taken as a position, back to where it sits, using the base
 * settings.
 */
using UnityEngine;

public class iTweenMoveFrom : iTweenBase 
{
	public override void AnimateiTween()
	{
		iTween.MoveFrom(gameObject,GetHashTableForAnimation("position"));
	}
}
