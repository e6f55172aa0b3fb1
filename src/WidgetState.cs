/// <summary>
/// Names four widget states: normal, hover, pressed and disabled.
/// </summary>
public enum WidgetState {
	Normal,
	Hover,
	Pressed,
	Disabled
}
