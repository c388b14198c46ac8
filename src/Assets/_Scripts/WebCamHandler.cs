/*
 * Displays the first camera's feed on this object's UITexture. Start waits for webcam permission,
 * then creates the WebCamTexture at the requested size and 24 fps and plays it unless
 * disableOnStart is set. OnEnable and OnDisable start and stop the feed only when disableOnStart
 * is false; otherwise the feed must be driven through StartWebCam and StopWebCam on the static
 * Instance.
 */
using System.Collections;
using UnityEngine;


public class WebCamHandler : MonoBehaviour
{
  public static WebCamHandler Instance;
  public int requestWidth = 320;
  public int requestHeight = 240;
  public bool disableOnStart;
  public bool iosFix;
  private WebCamTexture webcam;
  private UITexture texture;
  private WebCamDevice[] devices;
  private string deviceName;
  private WebCamTexture wct;
  /// <summary>
  /// Records "no problems" or "no permission!" after the permission check.
  /// </summary>
  private string resultString;
  private bool update;
  private Color32[] data;
  private Quaternion baseRotation;


  void OnEnable ()
  {
    // On the first enable, wct is still null, so this does nothing and Start begins playback
    // instead.
    if (!this.disableOnStart)
      this.StartWebCam ();
  }


  void OnDisable ()
  {
    if (!this.disableOnStart)
      this.StopWebCam ();
  }


  void Awake ()
  {
    WebCamHandler.Instance = this;
    this.texture = this.GetComponent<UITexture> ();
    this.IOSFix ();
    this.SwitchOffIfWP8 ();
  }


  IEnumerator Start ()
  {
    yield return Application.RequestUserAuthorization (UserAuthorization.WebCam);
    if (Application.HasUserAuthorization (UserAuthorization.WebCam)) {
      this.devices = WebCamTexture.devices;
      // Requires at least one camera device, or indexing element zero throws.
      this.deviceName = this.devices [0].name;
      this.wct = new WebCamTexture (this.deviceName, this.requestWidth, this.requestHeight, 24);
      this.texture.mainTexture = this.wct;
      this.texture.material.mainTexture = this.wct;
      this.baseRotation = this.transform.rotation;
      if (this.disableOnStart)
        yield break;
      this.wct.Play ();
      this.resultString = "no problems";
    } else
      this.resultString = "no permission!";
  }


  void Update ()
  {
  }


  public void StartWebCam ()
  {
    // Does nothing before permission has created the texture, or when the feed is already running.
    if (this.wct == null || this.wct.isPlaying)
      return;
    this.wct.Play ();
  }


  public void StopWebCam ()
  {
    if (this.wct == null || !this.wct.isPlaying)
      return;
    this.wct.Stop ();
  }


  private void IOSFix ()
  {
  }


  private void SwitchOffIfWP8 ()
  {
  }
}
