/*
 * Holds one chat's incoming-message timer and unread count. SMSManager ticks it every frame; when
 * the countdown expires, it asks the manager to add an AI message to this chat's grid.
 */
using UnityEngine;


public class SMSItem : MonoBehaviour
{
  public int smsDelay = 30;
  public Abonent itemName;
  public Sprite chatTitleSprite;
  public bool isChatActive;
  /// <summary>
  /// Unread messages that arrived while this chat was closed; OpenChat resets it.
  /// </summary>
  public int bgSMS;
  private Sprite[] chatIcons;
  public float currentSMSTimer;
  private SMSManager sm;
  private UIGrid grid;


  void Start ()
  {
    this.StartInit ();
  }


  void Update ()
  {
  }


  private void StartInit ()
  {
    // Relies on SMSManager.Awake having already set Instance and its grid map, since Awake always
    // runs before Start.
    this.sm = SMSManager.Instance;
    this.chatIcons = this.sm.chatIcons;
    // Integer Range excludes the maximum, so with smsDelay 30 the delay is between 0 and 29
    // seconds.
    this.currentSMSTimer = UnityEngine.Random.Range (0, this.smsDelay);
    this.grid = this.sm.GetGridByAbonent (this.itemName);
  }


  public void UpdateSMSDelayTimer ()
  {
    this.currentSMSTimer -= Time.deltaTime;
    if (this.currentSMSTimer <= 0f) {
      this.currentSMSTimer = UnityEngine.Random.Range (0, this.smsDelay);
      this.MakeMessage ();
    }
  }


  public void MakeMessage ()
  {
    if (!this.isChatActive)
      ++this.bgSMS;
    this.sm.InstantiateMessage (this.sm.GetGridByAbonent (this.itemName), this.itemName, string.Empty);
  }


  public void OpenChat ()
  {
    this.isChatActive = true;
    this.bgSMS = 0;
    this.sm.SetChatTitleSprite (this.chatTitleSprite);
  }


  public void CloseChat ()
  {
    this.isChatActive = false;
  }
}
