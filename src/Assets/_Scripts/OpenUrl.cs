/*
 * Opens the URL stored in the inspector field when clicked.
 */
using UnityEngine;


public class OpenUrl : MonoBehaviour {

  public string andoidURL;

  void Awake ()
  {
  }


  void OnClick ()
  {
    Application.OpenURL (this.andoidURL);
  }
}
