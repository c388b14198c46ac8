/*
 * Awake stores this component in the static Instance; canSMS is a public flag.
 */
using UnityEngine;


public class GameManager : MonoBehaviour
{
  public static GameManager Instance;
  public bool canSMS;


  void Awake ()
  {
    GameManager.Instance = this;
  }
}
