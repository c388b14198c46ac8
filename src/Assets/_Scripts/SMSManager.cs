/*
 * Runs the chat screens. Awake maps User1 to User3 to their grids and SMSItems; Start reads
 * whether messaging is enabled. While it is enabled, each frame ticks every SMSItem timer, and
 * expired timers call back into InstantiateMessage. The per-chat and total unread badges are then
 * refreshed. Player messages come from the input field, while AI messages are random phrases and
 * emoticon tags, with a vibration or sound that depends on which chat is open and whether a call
 * is in progress.
 */
using UnityEngine;
using System.Collections.Generic;


public class SMSManager : MonoBehaviour
{
  public static SMSManager Instance;
  public GameObject[] chats;
  public GameObject activeChat;
  public int activeChatIndex;
  public UIGrid[] chatsGrids;
  public UI2DSprite chatTitle;
  public UILabel globalSMSCounter;
  public UILabel[] smsCounters;
  public Sprite[] chatIcons;
  public SMSItem[] smsItems;
  public GameObject smsUserPrefab;
  public GameObject smsAIPrefab;
  public UILabel userMessageLabel;
  public UIInput userInput;
  public AudioClip userMessageSubmitSound;
  public AudioClip smsArriveSound;
  /// <summary>
  /// Copied once in Start, so a later change to GameManager.canSMS has no effect here.
  /// </summary>
  private bool canSMS;
  private GameManager gs;
  private CallManager cm;
  private int smsCounter;
  /// <summary>
  /// Only User1 to User3 are mapped, so lookups for other Abonent values throw
  /// KeyNotFoundException.
  /// </summary>
  private SortedDictionary<Abonent, UIGrid> gridByAbonent = new SortedDictionary<Abonent, UIGrid>();
  private SortedDictionary<Abonent, SMSItem> smsItemByAbonent = new SortedDictionary<Abonent, SMSItem>();
  public string[] words = new string[8]{ "Hello)", "Where are you from?", "What is your name?", "ahaha", "Do you wanna play with me?", "How are you?", "Let\'s meet?", "Shall we go for a walk?" };
  private string[] emoticons = new string[10]{ "[smile1]", "[smile2]", "[smile3]", "[smile4]", "[smile5]", "[smile6]", "[smile7]", "[smile8]", "[smile9]", "[smile10]" };
  private string[] symbols = new string[22]{ " ", "!", "@", "#", "%", "^", "&", "*", "(", ")", "?", ";", ".", ",", "$", "[", "]", "\'", "-", "+", "=", "|" };
  private string[] consonants = new string[21]{ "b", "c", "d", "f", "g", "h", "j", "k", "l", "m", "n", "p", "q", "r", "s", "t", "v", "w", "x", "y", "z" };
  private string[] vowels = new string[5]{ "a", "e", "i", "o", "u" };
  private string word = string.Empty;
  private SMSType[] smsTypes = new SMSType[3]{ SMSType.Both, SMSType.Smile, SMSType.Word };


  void Awake ()
  {
    this.AwakeInit ();
  }


  void Start ()
  {
    this.StartInit ();
  }


  void Update ()
  {
    if (!this.canSMS)
      return;
    this.MakeChatSMS ();
    this.UpdateSMSCounters ();
  }


  private void AwakeInit ()
  {
    SMSManager.Instance = this;
    // Needs at least three entries in both chatsGrids and smsItems, or this throws
    // IndexOutOfRangeException.
    this.gridByAbonent.Add (Abonent.User1, this.chatsGrids [0]);
    this.gridByAbonent.Add (Abonent.User2, this.chatsGrids [1]);
    this.gridByAbonent.Add (Abonent.User3, this.chatsGrids [2]);
    this.smsItemByAbonent.Add (Abonent.User1, this.smsItems [0]);
    this.smsItemByAbonent.Add (Abonent.User2, this.smsItems [1]);
    this.smsItemByAbonent.Add (Abonent.User3, this.smsItems [2]);
  }


  private void StartInit ()
  {
    this.gs = GameManager.Instance;
    this.cm = CallManager.Instance;
    this.canSMS = this.gs.canSMS;
  }


  private void MakeBackgroundSMS ()
  {
  }


  private void MakeChatSMS ()
  {
    foreach (SMSItem smsItem in this.smsItems)
      smsItem.UpdateSMSDelayTimer ();
  }


  /// <summary>
  /// Rebuilds the total from scratch every frame by summing each item's bgSMS. A badge is shown
  /// only while its count is above zero.
  /// </summary>
  private void UpdateSMSCounters ()
  {
    int index = 0;
    this.smsCounter = 0;
    foreach (SMSItem smsItem in this.smsItems) {
      this.smsCounter += smsItem.bgSMS;
      if (this.smsCounters.Length > 0 && this.smsCounters [index] != null) {
        if (!this.smsCounters [index].gameObject.activeSelf && smsItem.bgSMS > 0)
          this.smsCounters [index].gameObject.SetActive (true);
        else if (this.smsCounters [index].gameObject.activeSelf && smsItem.bgSMS == 0)
          this.smsCounters [index].gameObject.SetActive (false);
        this.smsCounters [index].text = smsItem.bgSMS.ToString ();
        // The badge index advances only when a badge exists at that index, so items are paired
        // with badges in order.
        ++index;
      }
    }
    if (this.globalSMSCounter == null)
      return;
    // The global badge's parent object is toggled, so the whole badge container hides when the
    // total is zero.
    if (!this.globalSMSCounter.transform.parent.gameObject.activeSelf && this.smsCounter > 0)
      this.globalSMSCounter.transform.parent.gameObject.SetActive (true);
    else if (this.globalSMSCounter.transform.parent.gameObject.activeSelf && this.smsCounter == 0)
      this.globalSMSCounter.transform.parent.gameObject.SetActive (false);
    this.globalSMSCounter.text = this.smsCounter.ToString ();
  }


  public void SubmitUserMessage ()
  {
    // The label text is checked, but the message itself comes from userInput.value; both are
    // cleared afterwards.
    if (this.userMessageLabel.text.Length <= 0)
      return;
    SFXScript.Instance.PlaySound (this.userMessageSubmitSound);
    this.InstantiateMessage (this.GetCurrentUIGrid (), Abonent.Player, this.userInput.value);
    this.userMessageLabel.text = string.Empty;
    this.userInput.value = string.Empty;
  }


  /// <summary>
  /// Player messages use the user prefab and the given text. Every other owner gets the AI prefab
  /// and a generated text, and the owner must be mapped in smsItemByAbonent.
  /// </summary>
  public void InstantiateMessage (UIGrid grid, Abonent owner, string userMessage = "")
  {
    GameObject messageObject;
    if (owner == Abonent.Player)
      messageObject = NGUITools.AddChild (grid.gameObject, this.smsUserPrefab);
    else
      messageObject = NGUITools.AddChild (grid.gameObject, this.smsAIPrefab);
    SMS sms = messageObject.GetComponent<SMS> ();
    if (owner == Abonent.Player) {
      sms.SetUserBubble ();
      sms.SetMessage (userMessage);
    } else {
      sms.SetAIBubble ();
      sms.SetMessage (this.GenerateWord (UnityEngine.Random.Range (1, 20)));
      // Vibrate when another chat is open during a call; play "swipe" when the sender's own chat
      // is open and there is no call; otherwise play the arrival sound if there is no call. If the
      // sender's chat is open during a call, nothing is played.
      if (!this.smsItemByAbonent [owner].isChatActive && this.IsChatActive () && this.IsCallActive ())
        Handheld.Vibrate ();
      else if (this.smsItemByAbonent [owner].isChatActive && this.IsChatActive () && !this.IsCallActive ())
        SFXScript.Instance.PlaySound ("swipe");
      else if (!this.IsCallActive ())
        SFXScript.Instance.PlaySound (this.smsArriveSound);
    }
    // Reposition lays out the newly added child in the grid immediately.
    grid.Reposition ();
  }


  private bool IsCallActive ()
  {
    if (!this.cm.isCalling && !this.cm.isDial && !this.cm.isTalk)
      return false;
    return true;
  }


  /// <summary>
  /// requestedLength only matters for the Word type: lengths 1 to 3 give short fixed replies, and
  /// longer values give a random phrase. For example, Both yields a phrase plus " [smileN]".
  /// </summary>
  private string GenerateWord (int requestedLength)
  {
    this.word = string.Empty;
    // Each of the three types is equally likely, because the array holds one entry per type.
    switch (this.smsTypes [UnityEngine.Random.Range (0, this.smsTypes.Length)]) {
    case SMSType.Word:
      if (requestedLength == 1) {
        this.word = "?";
        break;
      }
      if (requestedLength == 2) {
        this.word = "!?";
        break;
      }
      if (requestedLength == 3) {
        this.word = "))";
        break;
      }
      this.word = this.word + this.words [UnityEngine.Random.Range (0, this.words.Length)];
      break;
    case SMSType.Smile:
      this.word = this.emoticons [UnityEngine.Random.Range (0, this.emoticons.Length)];
      break;
    case SMSType.Both:
      this.word = this.word + this.words [UnityEngine.Random.Range (0, this.words.Length)] + " " + this.emoticons [UnityEngine.Random.Range (0, this.emoticons.Length)];
      break;
    }
    return this.word;
  }


  /// <summary>
  /// Mode 1 uppercases the chosen letter, mode 2 replaces it with a random symbol, and any other
  /// mode returns it unchanged.
  /// </summary>
  private string GetRandomLetter (string[] letters, int mode)
  {
    string letter = letters [UnityEngine.Random.Range (0, letters.Length - 1)];
    if (mode == 1)
      letter = letter.ToUpper ();
    else if (mode == 2)
      letter = this.symbols [UnityEngine.Random.Range (0, this.symbols.Length - 1)];
    return letter;
  }


  private bool IsChatActive ()
  {
    foreach (SMSItem smsItem in this.smsItems) {
      if (smsItem.isChatActive)
        return true;
    }
    return false;
  }


  public void SetChatTitleSprite (Sprite newTitleSprite)
  {
    this.chatTitle.sprite2D = newTitleSprite;
  }


  public UIGrid GetCurrentUIGrid ()
  {
    return this.chatsGrids [this.activeChatIndex];
  }


  public UIGrid GetGridByAbonent (Abonent key)
  {
    return this.gridByAbonent [key];
  }


  public void LoadChat1 ()
  {
    this.LoadLevel (0);
  }


  public void LoadChat2 ()
  {
    this.LoadLevel (1);
  }


  public void LoadChat3 ()
  {
    this.LoadLevel (2);
  }


  public void LoadChat4 ()
  {
    this.LoadLevel (3);
  }


  public void LoadChat5 ()
  {
    this.LoadLevel (4);
  }


  /// <summary>
  /// Activates the chat object, marks its SMSItem open (clearing its unread count), and asks the
  /// grid to reposition on its next update.
  /// </summary>
  public void LoadLevel (int levelIndex)
  {
    this.activeChatIndex = levelIndex;
    this.activeChat = this.chats [this.activeChatIndex];
    this.activeChat.SetActive (true);
    this.smsItems [this.activeChatIndex].OpenChat ();
    this.GetCurrentUIGrid ().repositionNow = true;
  }


  /// <summary>
  /// Only the chat opened last is closed, since activeChat and activeChatIndex track a single chat.
  /// </summary>
  public void CloseLevel ()
  {
    this.activeChat.SetActive (false);
    this.smsItems [this.activeChatIndex].CloseChat ();
  }
}
