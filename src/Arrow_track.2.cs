/// <summary>
/// Next and back arrow actions, as a separate type from Arrow.
/// </summary>
public enum Arrow_track
{
	Next,
	Back
}
