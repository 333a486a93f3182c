/// <summary>
/// Values are positional: score slots and leaderboard ids are taken from the ordinal.
/// </summary>
public enum GameMode
{
	CompetitiveMode,
	ZombieMode,
	EliteMode,
	SniperMode,
	KnifeMode
}
