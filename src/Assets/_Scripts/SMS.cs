/*
 * Drives one chat bubble: it sets the text, an optional smiley sprite, and the side the bubble
 * appears on.
 */
using UnityEngine;


public class SMS : MonoBehaviour
{
  public UILabel messageLabel;
  public UI2DSprite bgSprite;
  public Sprite userBubble;
  public Sprite aiBubble;
  public UI2DSprite smileSprite;


  void Start ()
  {
  }


  void Update ()
  {
  }


  public void SetMessage (string message)
  {
    this.messageLabel.text = message;
  }


  public void SetSmileSprite (Sprite newSmile)
  {
    this.smileSprite.sprite2D = newSmile;
  }


  /// <summary>
  /// Player bubbles use the user sprite with right-aligned text; AI bubbles mirror this with the
  /// left-aligned AI sprite.
  /// </summary>
  public void SetUserBubble ()
  {
    this.bgSprite.sprite2D = this.userBubble;
    this.messageLabel.alignment = NGUIText.Alignment.Right;
  }


  public void SetAIBubble ()
  {
    this.bgSprite.sprite2D = this.aiBubble;
    this.messageLabel.alignment = NGUIText.Alignment.Left;
  }
}
