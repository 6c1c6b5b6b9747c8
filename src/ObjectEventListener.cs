using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Base {
  /// <summary>
  /// Raises PointerDownEvent and PointerUpEvent, with this object's transform, when a pointer goes
  /// down or up on the object it sits on.
  /// </summary>
  public class ObjectEventListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public event Action<Transform, PointerEventData> PointerDownEvent;
    public event Action<Transform, PointerEventData> PointerUpEvent;

    /// <summary>
    /// Returns the object's listener, adding one where it has none.
    /// </summary>
    public static ObjectEventListener Get(GameObject go) {
      ObjectEventListener listener = go.GetComponent<ObjectEventListener>();
      if (listener == null) {
        listener = go.AddComponent<ObjectEventListener>();
      }
      return listener;
    }

    public void OnPointerDown(PointerEventData eventData) {
      PointerDownEvent?.Invoke(transform, eventData);
    }

    public void OnPointerUp(PointerEventData eventData) {
      PointerUpEvent?.Invoke(transform, eventData);
    }
  }
}
