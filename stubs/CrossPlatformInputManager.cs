// Replacement for the Standard Assets' cross-platform input manager, which no registry serves,
// written from the scripts' calls: named virtual axes that the scripts set and the game reads.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
  public static class CrossPlatformInputManager {
    private static readonly Dictionary<string, VirtualAxis> _axes = new Dictionary<string, VirtualAxis>();

    /// <summary>
    /// A second axis under a name already registered leaves the first in place.
    /// </summary>
    public static void RegisterVirtualAxis(VirtualAxis axis) {
      _axes.TryAdd(axis.Name, axis);
    }

    public static void UnRegisterVirtualAxis(string name) {
      _axes.Remove(name);
    }

    public static bool AxisExists(string name) {
      return _axes.ContainsKey(name);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name that is not registered.
    /// </summary>
    public static float GetAxis(string name) {
      return _axes[name].Value;
    }

    public class VirtualAxis {
      public string Name { get; }
      public float Value { get; private set; }

      public VirtualAxis(string name) {
        Name = name;
      }

      public void Update(float value) {
        Value = value;
      }
    }
  }
}
