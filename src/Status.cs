/// <summary>
/// Menu button actions, from start and settings to simulation modes and rating.
/// </summary>
public enum Status
{
	Next,
	More,
	More_games,
	Setting,
	Start,
	home,
	simulation_auto,
	simulation_manual,
	Rateus
}
