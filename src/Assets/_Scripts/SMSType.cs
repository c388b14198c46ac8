/// <summary>
/// Picks generated message content: a phrase, an emoticon tag, or both.
/// </summary>
public enum SMSType
{
  Word = 0,
  Smile = 1,
  Both = 2,
}
