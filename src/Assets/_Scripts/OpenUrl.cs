using UnityEngine;


public class OpenUrl : MonoBehaviour {

  public string andoidURL;

  public OpenUrl ()
  {
  }


  void Awake ()
  {
  }


  void OnClick ()
  {
    Application.OpenURL (this.andoidURL);
  }
}
