using UnityEngine;


public class GameManager : MonoBehaviour
{
  public static GameManager Instance;
  public bool canSMS;


  public GameManager ()
  {
  }


  void Awake ()
  {
    GameManager.Instance = this;
  }
}
