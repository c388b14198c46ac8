namespace AnimationOrTween
{
	/// <summary>
	/// Animation or tween direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Animate in reverse.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Toggle the animation direction on every click.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Always animate in forward direction.
		/// </summary>

		Forward = 1,
	}
}
