// A small working replacement for the NGUI widgets, not NGUI itself: only the members that the
// game's scripts and example/ call.
using UnityEngine;


public class UILabel : MonoBehaviour
{
  public string text = string.Empty;
  public NGUIText.Alignment alignment;
  public float alpha = 1f;
}


public static class NGUIText
{
  public enum Alignment
  {
    Left,
    Right,
  }
}


public class UI2DSprite : MonoBehaviour
{
  public Sprite sprite2D;
}


public class UITexture : MonoBehaviour
{
  public Texture mainTexture;
  public Material material = new Material ();
}


public class UIInput : MonoBehaviour
{
  public UILabel label;


  public string value {
    get { return this.label.text; }
    set { this.label.text = value; }
  }
}


// Places its children one under another in their order.
public class UIGrid : MonoBehaviour
{
  public bool repositionNow;


  void Update ()
  {
    if (!this.repositionNow)
      return;
    this.repositionNow = false;
    this.Reposition ();
  }


  public void Reposition ()
  {
    for (int index = 0; index < this.transform.children.Count; ++index)
      this.transform.children [index].localPosition = new Vector3 (0f, -200f * index, 0f);
  }
}


public static class NGUITools
{
  /// <summary>
  /// Unlike NGUI, keeps the copy's position and scale and sets no layer.
  /// </summary>
  public static GameObject AddChild (GameObject parent, GameObject prefab)
  {
    GameObject child = Object.Instantiate (prefab);
    child.transform.parent = parent.transform;
    return child;
  }
}
