/*
 * Serves as the base for components that run one iTween on their own object at Start. Subclasses
 * override AnimateiTween and build the tween from GetHashTableForAnimation. That table packs the
 * Inspector values and routes iTween's start and complete callbacks to the two UnityEvents.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class iTweenBase : MonoBehaviour 
{
	public string nameOfAnimation;
	public Vector3 amount;
	public float time;
	public float delay;
	public iTween.LoopType loopType;
	public iTween.EaseType easeType;
	public bool makeEventHandle;
	public GameObject onStartTarget;
	public GameObject onCompleteTarget;
	public UnityEvent onStartEvent;
	public UnityEvent onCompleteEvent;
	// Use this for initialization
	protected virtual void Start () 
	{
		// With event handling on, a missing target defaults to this object, which is where onStart
		// and onComplete are defined.
		if(makeEventHandle && !onStartTarget)
			onStartTarget = gameObject;
		if(makeEventHandle && !onCompleteTarget)
			onCompleteTarget = gameObject;
		
		AnimateiTween();
	}
	
	public virtual void AnimateiTween()
	{
		
	}
	protected Hashtable GetHashTableForAnimation(string property)
	{
		// The callback names must match the method names below, because iTween calls them by
		// message.
		Hashtable hs = iTween.Hash(property,amount,"delay",delay,"time",time,"looptype",loopType,"easetype",easeType,"oncomplete","onComplete","onstart","onStart");
		
		// Without these entries, iTween sends the callbacks to the animated object itself.
		if(makeEventHandle && onStartTarget)
			hs.Add("onstarttarget",onStartTarget);
		if(makeEventHandle && onCompleteTarget)
			hs.Add("oncompletetarget",onCompleteTarget);
		
		return hs;
	}
	protected virtual void onStart()
	{
		onStartEvent.Invoke();
	}
	protected virtual void onComplete()
	{
		onCompleteEvent.Invoke();
	}
}
