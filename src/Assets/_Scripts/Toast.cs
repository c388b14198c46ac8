/*
 * Fades a label out over fadeTime seconds, then destroys it. SetText must be called before the
 * first Update, because the label is fetched there.
 */
using UnityEngine;
using System;


public class Toast : MonoBehaviour
{
  public float fadeTime = 1f;
  private float startTime;
  private UILabel label;


  void Start ()
  {
    this.startTime = Time.time;
  }


  void Update ()
  {
    // With fadeTime 1, after 0.25 seconds the alpha is 0.75.
    float alpha = 1f - (Time.time - this.startTime) / this.fadeTime;
    this.label.alpha = alpha;
    // A held mouse button dismisses the toast early.
    if (alpha > 0f && !Input.GetMouseButton (0))
      return;
    UnityEngine.Object.Destroy (this.gameObject);
  }


  public void SetText (string text)
  {
    this.label = this.GetComponent<UILabel> ();
    this.label.text = text;
  }
}
