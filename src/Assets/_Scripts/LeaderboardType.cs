/// <summary>
/// Two leaderboard kinds, numeric and timer, with values zero and one.
/// </summary>
public enum LeaderboardType
{
  Numeric = 0,
  Timer = 1,
}
