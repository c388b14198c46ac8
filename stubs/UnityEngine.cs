// A plain stand-in for the Unity engine, not Unity itself: only the members that the game's scripts,
// the NGUI stand-in and example/ call. Its speaker, vibrator, browser, camera and permission dialog
// write a line to the console for what they do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    public string name;


    /// <summary>
    /// Only detaches the object; Unity destroys it at the end of the frame.
    /// </summary>
    public static void Destroy (Object obj)
    {
      ((GameObject)obj).transform.parent = null;
    }


    // A copy of the object with its children and components; the copy's references to objects
    // inside the original point into the copy.
    public static GameObject Instantiate (GameObject original)
    {
      // The copy keeps the original's name, where Unity adds "(Clone)".
      Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
      GameObject copy = original.Copy (copies);
      foreach (Object clone in copies.Values) {
        foreach (FieldInfo field in clone.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
          Object value = field.GetValue (clone) as Object;
          if (value != null && copies.ContainsKey (value))
            field.SetValue (clone, copies [value]);
        }
      }
      return copy;
    }


    internal Object Clone ()
    {
      return (Object)this.MemberwiseClone ();
    }
  }


  public class GameObject : Object
  {
    public Transform transform = new Transform ();
    private List<Component> components = new List<Component> ();
    private List<IEnumerator> coroutines = new List<IEnumerator> ();
    private bool active = true;


    public GameObject (string name)
    {
      this.name = name;
      this.transform.gameObject = this;
    }


    public bool activeSelf {
      get { return this.active; }
    }


    public void SetActive (bool value)
    {
      // Sends OnEnable or OnDisable to this object's own components only; Unity also reaches its
      // active children.
      if (value == this.active)
        return;
      this.active = value;
      this.SendMessage (value ? "OnEnable" : "OnDisable");
    }


    public T AddComponent<T> () where T : Component, new ()
    {
      T component = new T ();
      component.gameObject = this;
      this.components.Add (component);
      return component;
    }


    public T GetComponent<T> ()
    {
      return this.components.OfType<T> ().FirstOrDefault ();
    }


    // Calls the method, public or not, on each component that has it, and runs a coroutine that it
    // returns to its first yield; tells whether one had it.
    public bool SendMessage (string methodName, object value = null)
    {
      Type[] types = value == null ? Type.EmptyTypes : new Type[] { value.GetType () };
      bool received = false;
      foreach (Component component in this.components.ToArray ()) {
        MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
        if (method != null) {
          if (method.Invoke (component, value == null ? null : new object[] { value }) is IEnumerator coroutine && coroutine.MoveNext ())
            this.coroutines.Add (coroutine);
          received = true;
        }
      }
      return received;
    }


    // Runs each coroutine on to its next yield, but for one that waits on an operation not yet done;
    // called by the host each frame.
    public void ResumeCoroutines ()
    {
      foreach (IEnumerator coroutine in this.coroutines.ToArray ())
        if (!(coroutine.Current is AsyncOperation operation && !operation.isDone) && !coroutine.MoveNext ())
          this.coroutines.Remove (coroutine);
    }


    internal GameObject Copy (Dictionary<Object, Object> copies)
    {
      GameObject copy = new GameObject (this.name);
      copy.active = this.active;
      copies [this] = copy;
      copies [this.transform] = copy.transform;
      foreach (Component component in this.components) {
        Component clone = (Component)component.Clone ();
        clone.gameObject = copy;
        copy.components.Add (clone);
        copies [component] = clone;
      }
      foreach (Transform child in this.transform.children)
        child.gameObject.Copy (copies).transform.parent = copy.transform;
      return copy;
    }
  }


  public class Component : Object
  {
    public GameObject gameObject;


    public Transform transform {
      get { return this.gameObject.transform; }
    }


    public T GetComponent<T> ()
    {
      return this.gameObject.GetComponent<T> ();
    }
  }


  public class MonoBehaviour : Component
  {
  }


  public class Transform : Component
  {
    public List<Transform> children = new List<Transform> ();
    public Quaternion rotation;
    public Vector3 localPosition;
    private Transform parentTransform;


    public Transform parent {
      get { return this.parentTransform; }
      set {
        if (this.parentTransform != null)
          this.parentTransform.children.Remove (this);
        this.parentTransform = value;
        if (value != null)
          value.children.Add (this);
      }
    }
  }


  // Set by the host each frame.
  public static class Time
  {
    public static float deltaTime;
    public static float time;
  }


  public static class Input
  {
    public static bool mouseButtonHeld;


    public static bool GetMouseButton (int button)
    {
      return button == 0 && Input.mouseButtonHeld;
    }
  }


  public static class Random
  {
    private static System.Random generator = new System.Random ();


    public static void InitState (int seed)
    {
      Random.generator = new System.Random (seed);
    }


    public static int Range (int min, int max)
    {
      return Random.generator.Next (min, max);
    }
  }


  public static class Debug
  {
    public static void LogWarning (object message)
    {
      Console.WriteLine ("Warning: " + message);
    }
  }


  // An AudioClip for each file of Resources/<path> beside the built program.
  public static class Resources
  {
    public static Object[] LoadAll (string path)
    {
      string folder = Path.Combine (AppContext.BaseDirectory, "Resources", path);
      if (!Directory.Exists (folder))
        return new Object[0];
      return Directory.GetFiles (folder).Select (file => new AudioClip { name = Path.GetFileNameWithoutExtension (file) }).ToArray<Object> ();
    }
  }


  public class AudioClip : Object
  {
  }


  // The speaker's stand-in: writes a line for each clip it plays, and none while muted.
  public class AudioSource : Component
  {
    public AudioClip clip;
    public bool loop;
    public bool mute;


    public bool isPlaying { get; private set; }


    public void Play ()
    {
      this.isPlaying = true;
      // Throws when no clip is set, where Unity plays nothing.
      this.Speak (this.clip.name + (this.loop ? " (loop)" : string.Empty));
    }


    public void Stop ()
    {
      this.isPlaying = false;
    }


    public void PlayOneShot (AudioClip clip)
    {
      this.Speak (clip.name);
    }


    private void Speak (string sound)
    {
      if (!this.mute)
        Console.WriteLine ("Speaker: plays " + sound);
    }
  }


  public enum UserAuthorization
  {
    WebCam = 1,
  }


  // Done after the frame in which it began.
  public class AsyncOperation
  {
    private float time = Time.time;


    public bool isDone {
      get { return Time.time > this.time; }
    }
  }


  // The browser's and the permission dialog's stand-ins: a request is granted, after a frame.
  public static class Application
  {
    private static AsyncOperation request;


    public static void OpenURL (string url)
    {
      Console.WriteLine ("Browser: opens " + url);
    }


    public static AsyncOperation RequestUserAuthorization (UserAuthorization mode)
    {
      Console.WriteLine ("Permission dialog: " + mode + " granted");
      return Application.request = new AsyncOperation ();
    }


    public static bool HasUserAuthorization (UserAuthorization mode)
    {
      return Application.request != null && Application.request.isDone;
    }
  }


  public static class Handheld
  {
    public static void Vibrate ()
    {
      Console.WriteLine ("Vibrator: vibrates");
    }
  }


  public class Sprite : Object
  {
  }


  public class Texture : Object
  {
  }


  public class Material : Object
  {
    public Texture mainTexture;
  }


  public struct WebCamDevice
  {
    public string name;
  }


  // The camera's stand-in: lists one device and writes a line when it plays or stops.
  public class WebCamTexture : Texture
  {
    public static WebCamDevice[] devices = new WebCamDevice[] { new WebCamDevice { name = "Camera" } };


    public WebCamTexture (string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
    {
      this.name = deviceName + " " + requestedWidth + "x" + requestedHeight;
    }


    public bool isPlaying { get; private set; }


    public void Play ()
    {
      this.isPlaying = true;
      Console.WriteLine ("Camera: plays " + this.name);
    }


    public void Stop ()
    {
      this.isPlaying = false;
      Console.WriteLine ("Camera: stops " + this.name);
    }
  }


  public struct Vector3
  {
    public float x;
    public float y;
    public float z;


    public Vector3 (float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }
  }


  public struct Quaternion
  {
  }


  public struct Color32
  {
  }


  public class RequireComponent : Attribute
  {
    public RequireComponent (Type requiredComponent)
    {
    }
  }
}
