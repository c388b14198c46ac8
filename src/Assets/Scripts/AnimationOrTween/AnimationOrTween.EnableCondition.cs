namespace AnimationOrTween
{
	/// <summary>
	/// Method that will be used to enable the game object if it's not already active before animating it.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing when the object gets enabled.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable the object, set its state to the beginning, and play it forward.
		/// </summary>

		EnableThenPlay = 1,
	}
}
