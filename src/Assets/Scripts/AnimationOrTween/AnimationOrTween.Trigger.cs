namespace AnimationOrTween
{
	/// <summary>
	/// When to trigger the animation.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Play forward when the mouse gets released while hovering over the trigger.
		/// </summary>

		OnClick,

		/// <summary>
		/// Play forward when the mouse hovers over the trigger.
		/// </summary>

		OnHover,

		/// <summary>
		/// Play forward when the mouse gets pressed over the trigger.
		/// </summary>

		OnPress,

		/// <summary>
		/// Play forward when the mouse hovers over the trigger, and the state gets set to 'true'.
		/// </summary>

		OnHoverTrue,

		/// <summary>
		/// Play forward when the mouse hovers over the trigger, and the state gets set to 'false'.
		/// </summary>

		OnHoverFalse,

		/// <summary>
		/// Play forward when the mouse gets pressed over the trigger, and the state gets set to 'true'.
		/// </summary>

		OnPressTrue,

		/// <summary>
		/// Play forward when the mouse gets pressed over the trigger, and the state gets set to 'false'.
		/// </summary>

		OnPressFalse,

		/// <summary>
		/// Play forward when the trigger's collider is enabled.
		/// </summary>

		OnActivate,

		/// <summary>
		/// Play forward when the trigger's collider is enabled, and the state gets set to 'true'.
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// Play forward when the trigger's collider is enabled, and the state gets set to 'false'.
		/// </summary>

		OnActivateFalse,

		/// <summary>
		/// Play forward when the mouse gets double-clicked over the trigger.
		/// </summary>

		OnDoubleClick,

		/// <summary>
		/// Play forward when the mouse clicks on the trigger, making it a 'selected' object.
		/// </summary>

		OnSelect,

		/// <summary>
		/// Play forward when the mouse clicks on the trigger, making it selected, and the state gets set to 'true'.
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// Play forward when the mouse clicks on the trigger, making it selected, and the state gets set to 'false'.
		/// </summary>

		OnSelectFalse,
	}
}
