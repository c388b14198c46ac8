namespace AnimationOrTween
{
	/// <summary>
	/// Method that will be used to disable the game object after the tween or animation.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Disable after tweening in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Never actually disable the object.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disable after tweening in the forward direction.
		/// </summary>

		DisableAfterForward = 1,
	}
}
