/*
 * Holds guide-completion flags and an onGuide string event, which GameManager saves as a pref key
 * set to 1.
 */
using UnityEngine;
using UnityEngine.Events;

public class GuideManager : MonoSingleton<GuideManager>
{
	public bool battleGuide;

	public bool skillSpoilsGuide;

	public GuideManager.GuideManagerEvent onGuide
	{
		get;
		set;
	} = new GuideManager.GuideManagerEvent();

	public class GuideManagerEvent : UnityEvent<string>
	{
	}
}
