/// <summary>
/// Arrow actions that step the lap count or difficulty forward or back.
/// </summary>
public enum Arrow_setting
{
	next_laps,
	back_laps,
	next_difficulty,
	back_difficulty,
}
