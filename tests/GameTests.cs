/*
 * Each test builds its own Scene, since xUnit makes a new GameTests per test, and redirects the
 * console so the speaker, vibrator, camera, browser and warning lines can be compared. Tests drive
 * the scene through Run's commands and direct calls on its scripts, then read widget fields. Time,
 * Input, Random and the static Instance fields carry over between scenes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;


// Each test plays the example's scene in the engine's order and reads the widgets and the stand-ins' lines.
public class GameTests
{
  private StringWriter output = new StringWriter ();
  private Scene scene = new Scene ();


  public GameTests ()
  {
    // Console.SetOut is process-wide, so every line the scene writes lands in output.
    Console.SetOut (this.output);
  }


  // Starts the scene with no message due for a long time, so that a test sends them itself.
  private SMSManager StartQuiet ()
  {
    this.scene.Start ();
    foreach (SMSItem item in this.scene.smsManager.smsItems)
      item.currentSMSTimer = 1000f;
    // Clearing output after Start keeps start-up lines out of Lines.
    this.output.GetStringBuilder ().Clear ();
    return this.scene.smsManager;
  }


  private string[] Lines ()
  {
    return this.output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
  }


  private static SMS[] Bubbles (UIGrid grid)
  {
    return grid.transform.children.Select (child => child.gameObject.GetComponent<SMS> ()).ToArray ();
  }


  [Fact]
  public void ContactsSendAIBubblesIntoTheirOwnChats ()
  {
    this.scene.Start ();
    // 60 seconds run as 600 frames; every chat's grid must have got a bubble, all of them AI
    // bubbles aligned left.
    this.scene.Run ("wait 60");
    foreach (UIGrid grid in this.scene.smsManager.chatsGrids) {
      Assert.NotEmpty (Bubbles (grid));
      Assert.All (Bubbles (grid), sms => Assert.Equal ("aiBubble " + NGUIText.Alignment.Left, sms.bgSprite.sprite2D.name + " " + sms.messageLabel.alignment));
    }
  }


  [Fact]
  public void MessagesTakeEachFormAndNoneComeWithCanSMSOff ()
  {
    // Seeding the shared generator makes Random.Range repeat the same sequence each run, so the
    // set of forms seen is repeatable.
    UnityEngine.Random.InitState (1);
    foreach (SMSItem item in this.scene.smsManager.smsItems)
      item.smsDelay = 1;
    this.scene.Start ();
    this.scene.Run ("wait 30");
    // word matches exactly one entry of words, smile matches [smile1] to [smile10]; form sorts
    // each text into a bare punctuation reply, word, smile, both, or other with the text shown.
    string word = "(" + string.Join ("|", this.scene.smsManager.words.Select (Regex.Escape)) + ")";
    string smile = @"\[smile([1-9]|10)\]";
    Func<string, string> form = text => text == "?" || text == "!?" || text == "))" ? text
      : Regex.IsMatch (text, "^" + word + "$") ? "word"
      : Regex.IsMatch (text, "^" + smile + "$") ? "smile"
      : Regex.IsMatch (text, "^" + word + " " + smile + "$") ? "both" : "other: " + text;
    // Sorted ordinally, where ! < ) < ? < b; the expected array says all six forms occur and no
    // other text does.
    string[] forms = this.scene.smsManager.chatsGrids.SelectMany (Bubbles).Select (sms => form (sms.messageLabel.text)).Distinct ().OrderBy (text => text, StringComparer.Ordinal).ToArray ();
    Assert.Equal (new[] { "!?", "))", "?", "both", "smile", "word" }, forms);

    // A second Scene's Awake makes it GameManager.Instance, so it is built only after the first
    // scene's checks.
    Scene off = new Scene ();
    off.gameManager.canSMS = false;
    off.Start ();
    off.Run ("wait 60");
    Assert.All (off.smsManager.chatsGrids, grid => Assert.Empty (Bubbles (grid)));
  }


  [Fact]
  public void BadgesCountMessagesToClosedChats ()
  {
    SMSManager sms = this.StartQuiet ();
    sms.smsItems [1].MakeMessage ();
    sms.smsItems [1].MakeMessage ();
    sms.smsItems [2].MakeMessage ();
    // Chat 2 (index 1) gets two messages and chat 3 one; after a frame the badges read 0, 2, 1 and
    // the global badge 3 = 0 + 2 + 1, with chat 1's badge still hidden.
    this.scene.Run ("wait 0.1");
    Assert.False (sms.smsCounters [0].gameObject.activeSelf);
    Assert.True (sms.smsCounters [1].gameObject.activeSelf && sms.smsCounters [2].gameObject.activeSelf);
    Assert.Equal (new[] { "0", "2", "1", "3" }, new[] { sms.smsCounters [0].text, sms.smsCounters [1].text, sms.smsCounters [2].text, sms.globalSMSCounter.text });
    Assert.True (sms.globalSMSCounter.transform.parent.gameObject.activeSelf);

    // Opening chat 2 clears its count, so the global count drops to 1, chat 3's, and its new
    // message isn't counted; opening chat 3 brings it to 0 and hides the global badge.
    this.scene.Run ("SMSManager LoadChat2");
    sms.smsItems [1].MakeMessage ();
    this.scene.Run ("wait 0.1");
    Assert.False (sms.smsCounters [1].gameObject.activeSelf);
    Assert.Equal ("1", sms.globalSMSCounter.text);
    this.scene.Run ("SMSManager CloseLevel");
    this.scene.Run ("SMSManager LoadChat3");
    this.scene.Run ("wait 0.1");
    Assert.False (sms.globalSMSCounter.transform.parent.gameObject.activeSelf);
  }


  [Fact]
  public void OpeningAChatShowsItAndClosingHidesIt ()
  {
    SMSManager sms = this.StartQuiet ();
    sms.smsItems [2].MakeMessage ();
    sms.smsItems [2].MakeMessage ();
    // Moved to the origin so the check shows the grid set it to -200 × 1 once chat 3 opened and a
    // frame ran.
    Transform second = sms.chatsGrids [2].transform.children [1];
    second.localPosition = new Vector3 ();
    this.scene.Run ("SMSManager LoadChat3");
    this.scene.Run ("wait 0.1");
    Assert.True (sms.chats [2].activeSelf && sms.smsItems [2].isChatActive);
    Assert.Equal (0, sms.smsItems [2].bgSMS);
    Assert.Equal ("user3", sms.chatTitle.sprite2D.name);
    Assert.Equal (-200f, second.localPosition.y);
    this.scene.Run ("SMSManager CloseLevel");
    Assert.False (sms.chats [2].activeSelf || sms.smsItems [2].isChatActive);
  }


  [Fact]
  public void TypedTextBecomesAUserBubbleAtTheEndOfTheOpenChat ()
  {
    SMSManager sms = this.StartQuiet ();
    this.scene.Run ("SMSManager LoadChat2");
    sms.smsItems [1].MakeMessage ();
    // Submitting with empty input adds no bubble; the typed text then becomes the second bubble
    // and the input is emptied.
    this.scene.Run ("SMSManager SubmitUserMessage");
    Assert.Single (Bubbles (sms.chatsGrids [1]));
    this.scene.Run ("type hello there");
    this.scene.Run ("SMSManager SubmitUserMessage");
    SMS last = Bubbles (sms.chatsGrids [1]) [1];
    Assert.Equal ("hello there Right userBubble", last.messageLabel.text + " " + last.messageLabel.alignment + " " + last.bgSprite.sprite2D.name);
    Assert.Equal (string.Empty, sms.userInput.value);
    Assert.Equal (new[] { "Speaker: plays swipe", "Speaker: plays submit" }, this.Lines ());
  }


  [Fact]
  public void ArrivalAlertsFollowTheCallAndTheOpenChat ()
  {
    SMSManager sms = this.StartQuiet ();
    // Messages arrive during a call, while dialling, into the open chat 1 and into the closed chat
    // 2; the expected lines fix which alerts these cases make, in order.
    this.scene.callManager.isCalling = true;
    sms.smsItems [0].MakeMessage ();
    this.scene.Run ("SMSManager LoadChat1");
    this.scene.callManager.isCalling = false;
    this.scene.callManager.isDial = true;
    sms.smsItems [1].MakeMessage ();
    this.scene.callManager.isDial = false;
    sms.smsItems [0].MakeMessage ();
    sms.smsItems [1].MakeMessage ();
    Assert.Equal (new[] { "Vibrator: vibrates", "Speaker: plays swipe", "Speaker: plays arrive" }, this.Lines ());
  }


  [Fact]
  public void SoundsPlayByNameOrClipWarnWhenUnknownAndMute ()
  {
    this.StartQuiet ();
    // The unknown name makes a warning line and the muted swipe makes none.
    this.scene.Run ("SFX PlaySound swipe");
    this.scene.Run ("SFX PlaySound ring");
    this.scene.Run ("SFX MuteSounds true");
    this.scene.Run ("SFX PlaySound swipe");
    this.scene.Run ("SFX MuteSounds false");
    this.scene.sfx.PlaySound (new AudioClip { name = "arrive" });
    Assert.Equal (new[] { "Speaker: plays swipe", "Warning: Can't find audioclip with name : ring", "Speaker: plays arrive" }, this.Lines ());
  }


  [Fact]
  public void LoopSoundPlaysUntilStoppedAndABusySourcePlaysNoOneShot ()
  {
    this.StartQuiet ();
    SFXScript sfx = this.scene.sfx;
    AudioClip swipe = new AudioClip { name = "swipe" };
    sfx.PlayLoopSound (swipe);
    Assert.True (sfx.loopSoundSource.isPlaying);
    sfx.StopLoopSound ();
    Assert.False (sfx.loopSoundSource.isPlaying);
    sfx.oneShotSoundsSource.clip = swipe;
    sfx.oneShotSoundsSource.Play ();
    sfx.PlaySound ("arrive");
    Assert.Equal (new[] { "Speaker: plays swipe (loop)", "Speaker: plays swipe" }, this.Lines ());
  }


  [Fact]
  public void MenuBackgroundShowsTheChosenSprite ()
  {
    this.StartQuiet ();
    this.scene.Run ("Menu SetBg3");
    Assert.Equal ("bg3", this.scene.settings.menuBg.sprite2D.name);
  }


  [Fact]
  public void ToastFadesOutOrGoesAtAPress ()
  {
    this.StartQuiet ();
    // The last child of root is the newest toast; once it goes, the last child must have no
    // UILabel, so this returns null.
    Func<UILabel> toast = () => this.scene.root.transform.children.Last ().gameObject.GetComponent<UILabel> ();
    this.scene.Run ("toast Saved");
    // Half a second is 5 frames, leaving alpha between 0.5 and 0.7; a further second removes it,
    // and a press removes a new one within one frame.
    this.scene.Run ("wait 0.5");
    Assert.Equal ("Saved", toast ().text);
    Assert.InRange (toast ().alpha, 0.5f, 0.7f);
    this.scene.Run ("wait 1");
    Assert.Null (toast ());
    this.scene.Run ("toast Saved");
    this.scene.Run ("press");
    this.scene.Run ("wait 0.1");
    Assert.Null (toast ());
  }


  [Fact]
  public void WebCamPlaysTheFirstDeviceOnceAllowedAndStopsWhileDisabled ()
  {
    this.StartQuiet ();
    // One frame lets the permission request read done, since Time.time has moved past its start.
    this.scene.Run ("wait 0.1");
    UITexture texture = this.scene.webCam.GetComponent<UITexture> ();
    Assert.Same (texture.mainTexture, texture.material.mainTexture);
    this.scene.webCam.gameObject.SetActive (false);
    this.scene.webCam.gameObject.SetActive (true);
    Assert.True (((WebCamTexture)texture.mainTexture).isPlaying);
    // Camera 320x240 is the device name plus the requested size; disabling stops the camera and
    // enabling plays it again.
    Assert.Equal (new[] { "Camera: plays Camera 320x240", "Camera: stops Camera 320x240", "Camera: plays Camera 320x240" }, this.Lines ());
  }


  [Fact]
  public void WebCamOffAtStartPlaysWhenStarted ()
  {
    this.scene.webCam.disableOnStart = true;
    this.StartQuiet ();
    this.scene.Run ("wait 0.1");
    this.scene.Run ("WebCam StartWebCam");
    Assert.Equal (new[] { "Camera: plays Camera 320x240" }, this.Lines ());
  }


  [Fact]
  public void LinkOpensItsAddress ()
  {
    this.StartQuiet ();
    // OnClick makes one browser line with the address set on Link in Scene.
    this.scene.Run ("Link OnClick");
    Assert.Equal (new[] { "Browser: opens https://example.com/" }, this.Lines ());
  }
}
