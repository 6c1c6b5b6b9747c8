// Stand-in for Unity's UI, events and event system, which no registry serves: only the members
// that the scripts, the listener, the example and the tests call, under Unity's own names.
using UnityEngine.Events;

namespace UnityEngine.Events {
  public delegate void UnityAction<T0>(T0 arg0);

  public class UnityEvent<T0> {
    private UnityAction<T0> _calls;

    public void AddListener(UnityAction<T0> call) {
      _calls += call;
    }

    public void RemoveListener(UnityAction<T0> call) {
      _calls -= call;
    }

    public void Invoke(T0 arg0) {
      _calls?.Invoke(arg0);
    }
  }
}

namespace UnityEngine.EventSystems {
  public class PointerEventData {
  }

  public interface IPointerDownHandler {
    void OnPointerDown(PointerEventData eventData);
  }

  public interface IPointerUpHandler {
    void OnPointerUp(PointerEventData eventData);
  }
}

namespace UnityEngine.UI {
  public class Button : MonoBehaviour {
  }

  public class Slider : MonoBehaviour {
    private float _value;

    public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

    /// <summary>
    /// Stays in 0..1; a change fires onValueChanged.
    /// </summary>
    public float value {
      get { return _value; }
      set {
        float clamped = System.Math.Clamp(value, 0f, 1f);
        if (clamped != _value) {
          _value = clamped;
          onValueChanged.Invoke(clamped);
        }
      }
    }
  }
}
