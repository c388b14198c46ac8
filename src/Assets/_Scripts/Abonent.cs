/// <summary>
/// Identifies a message owner: the local player or one of five users.
/// </summary>
public enum Abonent
{
  Player = 0,
  User1 = 1,
  User2 = 2,
  User3 = 3,
  User4 = 4,
  User5 = 5,
}
