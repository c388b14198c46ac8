// The engine's part: builds the game's scene in code, runs Awake, OnEnable, Start, Update and coroutines
// on its scripts as the engine does, and takes the player's taps and typing from standard input (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The scene is built first, then Start sends Awake, OnEnable and Start over it; after that each
// line of standard input is one command for Run, until ReadLine returns null at the end of input.
Scene scene = new Scene ();
scene.Start ();
for (string line = Console.ReadLine (); line != null; line = Console.ReadLine ())
  scene.Run (line);


public class Scene
{
  public GameObject root = new GameObject ("UI Root");
  public GameManager gameManager;
  public CallManager callManager;
  public SFXScript sfx;
  public Settings settings;
  public SMSManager smsManager;
  public WebCamHandler webCam;
  public GameObject toastPrefab;
  private HashSet<GameObject> started = new HashSet<GameObject> ();


  /// <summary>
  /// Only builds and wires objects and sends no message; Awake and the rest come from Start. The
  /// order of the Add calls is the order of root's children, which is the order Walk sends messages
  /// in and the order Run's default case searches for a name.
  /// </summary>
  public Scene ()
  {
    this.gameManager = this.Add<GameManager> ("GameManager", this.root);
    this.gameManager.canSMS = true;
    this.callManager = this.Add<CallManager> ("CallManager", this.root);
    this.sfx = this.Add<SFXScript> ("SFX", this.root);
    this.sfx.oneShotSoundsSource = this.sfx.gameObject.AddComponent<AudioSource> ();
    this.sfx.loopSoundSource = this.sfx.gameObject.AddComponent<AudioSource> ();
    this.sfx.sources = new AudioSource[] { this.sfx.oneShotSoundsSource, this.sfx.loopSoundSource };
    this.settings = this.Add<Settings> ("Menu", this.root);
    this.settings.menuBg = this.Add<UI2DSprite> ("Background", this.settings.gameObject);
    this.settings.bgList = new UI2DSprite[4];
    for (int index = 0; index < 4; ++index) {
      this.settings.bgList [index] = this.Add<UI2DSprite> ("Bg" + (index + 1), this.settings.gameObject);
      this.settings.bgList [index].sprite2D = new Sprite { name = "bg" + (index + 1) };
    }
    this.settings.menuBg.sprite2D = this.settings.bgList [0].sprite2D;

    SMSManager sms = this.smsManager = this.Add<SMSManager> ("SMSManager", this.root);
    sms.chats = new GameObject[3];
    sms.chatsGrids = new UIGrid[3];
    sms.smsCounters = new UILabel[3];
    sms.chatIcons = new Sprite[3];
    sms.smsItems = new SMSItem[3];
    sms.chatTitle = this.Add<UI2DSprite> ("Title", sms.gameObject);
    // The global counter is a label under a Badge sprite, and it is the Badge, its parent, that is
    // hidden, so Walk skips both until something shows the Badge again.
    sms.globalSMSCounter = this.Add<UILabel> ("Count", this.Add<UI2DSprite> ("Badge", sms.gameObject).gameObject);
    sms.globalSMSCounter.transform.parent.gameObject.SetActive (false);
    for (int index = 0; index < 3; ++index) {
      string number = (index + 1).ToString ();
      sms.chats [index] = this.Add<UI2DSprite> ("Chat" + number, sms.gameObject).gameObject;
      // Chats and per-chat badges start inactive, so OnEnable, Start and Update skip them and the
      // grids under them until they are shown.
      sms.chats [index].SetActive (false);
      sms.chatsGrids [index] = this.Add<UIGrid> ("Grid", sms.chats [index]);
      sms.smsCounters [index] = this.Add<UILabel> ("Badge" + number, sms.gameObject);
      sms.smsCounters [index].gameObject.SetActive (false);
      sms.chatIcons [index] = new Sprite { name = "user" + number };
      sms.smsItems [index] = this.Add<SMSItem> ("User" + number, sms.gameObject);
      sms.smsItems [index].itemName = (Abonent)(index + 1);
      sms.smsItems [index].chatTitleSprite = sms.chatIcons [index];
    }
    // Both bubble prefabs have no parent, so they stay out of the walked tree and never get Awake,
    // Start or Update themselves.
    sms.smsUserPrefab = this.Bubble ("UserSMS");
    sms.smsAIPrefab = this.Bubble ("AISMS");
    sms.userInput = this.Add<UIInput> ("Input", sms.gameObject);
    // The input and userMessageLabel are one label, since UIInput.value reads and writes its
    // label's text; the type command sets it through value.
    sms.userInput.label = sms.userMessageLabel = this.Add<UILabel> ("Label", sms.userInput.gameObject);
    sms.userMessageSubmitSound = new AudioClip { name = "submit" };
    sms.smsArriveSound = new AudioClip { name = "arrive" };

    this.webCam = this.Add<UITexture> ("WebCam", this.root).gameObject.AddComponent<WebCamHandler> ();
    this.Add<OpenUrl> ("Link", this.root).andoidURL = "https://example.com/";
    this.toastPrefab = this.Add<UILabel> ("Toast", null).gameObject;
    this.toastPrefab.AddComponent<Toast> ();
  }


  /// <summary>
  /// Makes a new object with the given name, puts it last among parent's children when a parent is
  /// given, and adds one new T to it.
  /// </summary>
  private T Add<T> (string name, GameObject parent) where T : Component, new ()
  {
    GameObject gameObject = new GameObject (name);
    if (parent != null)
      gameObject.transform.parent = parent.transform;
    return gameObject.AddComponent<T> ();
  }


  // A message bubble prefab: its label, bubble and smile sprites are its children.
  private GameObject Bubble (string name)
  {
    SMS sms = this.Add<SMS> (name, null);
    sms.bgSprite = this.Add<UI2DSprite> ("Bubble", sms.gameObject);
    sms.messageLabel = this.Add<UILabel> ("Text", sms.gameObject);
    sms.smileSprite = this.Add<UI2DSprite> ("Smile", sms.gameObject);
    sms.userBubble = new Sprite { name = "userBubble" };
    sms.aiBubble = new Sprite { name = "aiBubble" };
    return sms.gameObject;
  }


  // Calls the action on the object and its children, and on inactive ones too where all is set.
  private void Walk (GameObject gameObject, bool all, Action<GameObject> action)
  {
    // An inactive object is skipped with its whole subtree unless all is set. The children are
    // copied to an array first, so an action that reparents or destroys a child doesn't disturb
    // the loop; a child added while its siblings are walked waits for the next walk.
    if (!all && !gameObject.activeSelf)
      return;
    action (gameObject);
    foreach (Transform child in gameObject.transform.children.ToArray ())
      this.Walk (child.gameObject, all, action);
  }


  private void StartOnce (GameObject gameObject)
  {
    // HashSet.Add returns false for an object already present, so each object is sent Start once,
    // however often it is walked.
    if (this.started.Add (gameObject))
      gameObject.SendMessage ("Start");
  }


  public void Start ()
  {
    // Each phase covers the whole tree before the next begins, so every Awake has run before any
    // OnEnable or Start. Awake reaches inactive objects too; the rest get Start in the first frame
    // that finds them active.
    this.Walk (this.root, true, gameObject => gameObject.SendMessage ("Awake"));
    this.Walk (this.root, false, gameObject => gameObject.SendMessage ("OnEnable"));
    this.Walk (this.root, false, this.StartOnce);
  }


  public void Frame ()
  {
    // Each frame is 0.1 seconds, and Time.time moves on before any script runs, so an
    // AsyncOperation made in an earlier frame reads done during this one.
    Time.deltaTime = 0.1f;
    Time.time += Time.deltaTime;
    this.Walk (this.root, false, gameObject => {
      this.StartOnce (gameObject);
      gameObject.SendMessage ("Update");
      gameObject.ResumeCoroutines ();
    });
    // Cleared after the frame, so a press is seen only by the one frame after it.
    Input.mouseButtonHeld = false;
  }


  public void Run (string line)
  {
    string[] words = line.Split (' ', 2);
    string rest = words.Length > 1 ? words [1] : string.Empty;
    switch (words [0]) {
    case "wait":
      // Seconds become whole frames of 0.1: wait 0.5 runs 5 frames, wait 60 runs 600. A missing or
      // non-numeric value makes double.Parse throw.
      for (int frames = (int)Math.Round (double.Parse (rest, CultureInfo.InvariantCulture) * 10); frames > 0; --frames)
        this.Frame ();
      break;
    case "type":
      this.smsManager.userInput.value = rest;
      break;
    case "press":
      Input.mouseButtonHeld = true;
      break;
    case "toast":
      NGUITools.AddChild (this.root, this.toastPrefab).GetComponent<Toast> ().SetText (rest);
      break;
    case "show":
      this.Walk (this.root, false, this.Show);
      break;
    default:
      // Only root's direct children are searched, by name, and the first match wins. The second
      // word is the method and the remainder its argument, tried as a string, or with no argument
      // when there is none, then as bool, then as int, stopping at the first that some component
      // takes: SFX MuteSounds true tries MuteSounds(string) before MuteSounds(bool).
      Transform target = this.root.transform.children.Find (child => child.gameObject.name == words [0]);
      string[] message = rest.Split (' ', 2);
      string argument = message.Length > 1 ? message [1] : null;
      bool flag;
      int number;
      if (target == null || !(target.gameObject.SendMessage (message [0], argument)
          || bool.TryParse (argument, out flag) && target.gameObject.SendMessage (message [0], flag)
          || int.TryParse (argument, out number) && target.gameObject.SendMessage (message [0], number)))
        Console.WriteLine ("Nothing in the scene takes: " + line);
      break;
    }
  }


  // One line for an object on screen, indented under its parents.
  private void Show (GameObject gameObject)
  {
    // Two spaces of indent per ancestor; alpha prints with up to two decimals, so 1 shows as 1 and
    // 0.6 as 0.6.
    string line = gameObject.name;
    for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
      line = "  " + line;
    UILabel label = gameObject.GetComponent<UILabel> ();
    if (label != null)
      line += " \"" + label.text + "\" " + label.alignment + " alpha " + label.alpha.ToString ("0.##", CultureInfo.InvariantCulture);
    UI2DSprite sprite = gameObject.GetComponent<UI2DSprite> ();
    if (sprite != null && sprite.sprite2D != null)
      line += " sprite " + sprite.sprite2D.name;
    WebCamTexture texture = gameObject.GetComponent<UITexture> ()?.mainTexture as WebCamTexture;
    if (texture != null)
      line += " texture " + texture.name + (texture.isPlaying ? " playing" : " stopped");
    Console.WriteLine (line);
  }
}
