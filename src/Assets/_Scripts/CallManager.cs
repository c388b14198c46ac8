/*
 * Awake stores this component in the static Instance beside three public flags.
 */
using UnityEngine;


public class CallManager : MonoBehaviour
{
  public static CallManager Instance;
  public bool isCalling;
  public bool isDial;
  public bool isTalk;


  void Awake ()
  {
    CallManager.Instance = this;
  }
}
