/*
 * Enums choosing tween play direction and when the tweened object is enabled or disabled.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
