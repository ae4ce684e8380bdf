/// <summary>
/// Two menu arrow directions, forward and backward, for stepping through choices.
/// </summary>
public enum Arrow
{
	Next,
	Back
}
