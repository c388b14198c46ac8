/*
 * Button handlers that copy a preset background sprite onto the menu background. They need at
 * least four bgList entries.
 */
using UnityEngine;


public class Settings : MonoBehaviour
{
  public UI2DSprite[] bgList;
  public UI2DSprite menuBg;


  void Start ()
  {
  }


  void Update ()
  {
  }


  public void SetBg1 ()
  {
    this.menuBg.sprite2D = this.bgList [0].sprite2D;
  }


  public void SetBg2 ()
  {
    this.menuBg.sprite2D = this.bgList [1].sprite2D;
  }


  public void SetBg3 ()
  {
    this.menuBg.sprite2D = this.bgList [2].sprite2D;
  }


  public void SetBg4 ()
  {
    this.menuBg.sprite2D = this.bgList [3].sprite2D;
  }
}
