public enum PartnerKind {
	None,
	Ok,
	OkAndroid
}

public class LoginButtons {
	public delegate void OnChangeLoginState();

	/// <summary>
	/// Raised by Auth on every login change.
	/// </summary>
	public static OnChangeLoginState onChangeLoginState;
}
