/// <summary>
/// Declares the popup result states and a callback delegate that receives one of them.
/// </summary>
public delegate void ClickDelegate(UIPopupState state);

public enum UIPopupState
{
	SUBMIT = 0,
	CANCEL = 1,
}
