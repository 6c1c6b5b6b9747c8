// Stand-in for the Unity engine, which no registry serves: only the members that the scripts, the
// listener, the example and the tests call, under Unity's own names. The device's input and screen
// are set by whoever plays the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field)]
  public class SerializeFieldAttribute : Attribute {
  }

  public class GameObject {
    private readonly List<Component> _components = new List<Component>();

    public Transform transform { get; }

    public GameObject() {
      transform = AddComponent<Transform>();
    }

    /// <summary>
    /// Calls the new script's OnEnable, as the engine does.
    /// </summary>
    public T AddComponent<T>() where T : Component, new() {
      T component = new T();
      component.gameObject = this;
      _components.Add(component);
      if (component is MonoBehaviour) {
        component.SendMessage("OnEnable");
      }
      return component;
    }

    /// <summary>
    /// The first component of type T, an interface included; null where there is none.
    /// </summary>
    public T GetComponent<T>() {
      foreach (Component component in _components) {
        if (component is T found) {
          return found;
        }
      }
      return default;
    }
  }

  public class Component {
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    /// <summary>
    /// Calls this script's method of that name, private ones too; a script without it is skipped.
    /// </summary>
    public void SendMessage(string methodName) {
      GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }
  }

  public class Transform : Component {
  }

  public class MonoBehaviour : Component {
    private bool _enabled = true;

    /// <summary>
    /// A change calls OnEnable or OnDisable, as the engine does.
    /// </summary>
    public bool enabled {
      get { return _enabled; }
      set {
        if (_enabled != value) {
          _enabled = value;
          SendMessage(value ? "OnEnable" : "OnDisable");
        }
      }
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }
  }

  public static class Mathf {
    public static float Lerp(float a, float b, float t) {
      return a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    /// <summary>
    /// Clamped to 0..1; equal ends give 0.
    /// </summary>
    public static float InverseLerp(float a, float b, float value) {
      return a != b ? Math.Clamp((value - a) / (b - a), 0f, 1f) : 0f;
    }
  }

  public struct Vector2 {
    public float x;
    public float y;

    public static Vector2 zero => new Vector2(0, 0);

    public Vector2(float x, float y) {
      this.x = x;
      this.y = y;
    }

    public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
      return new Vector2(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t));
    }

    public static implicit operator Vector3(Vector2 v) {
      return new Vector3(v.x, v.y, 0);
    }
  }

  public struct Vector3 {
    public float x;
    public float y;
    public float z;

    public static Vector3 zero => new Vector3(0, 0, 0);

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static float Distance(Vector3 a, Vector3 b) {
      float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
      return MathF.Sqrt(dx * dx + dy * dy + dz * dz);
    }
  }

  public struct Touch {
    public Vector2 position;
  }

  /// <summary>
  /// The device's input, set by the example and the tests.
  /// </summary>
  public static class Input {
    public static Vector3 acceleration { get; set; }

    public static Touch[] touches { get; set; } = new Touch[0];

    public static int touchCount => touches.Length;

    public static Touch GetTouch(int index) {
      return touches[index];
    }
  }

  /// <summary>
  /// The device's screen, 1920x1080 unless set.
  /// </summary>
  public static class Screen {
    public static int width { get; set; } = 1920;
    public static int height { get; set; } = 1080;
  }
}
