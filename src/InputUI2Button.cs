/*
 * Drives one virtual vertical axis from pointer down and up events on two UI buttons: the negative
 * button holds -1, the positive one holds +1, and release returns 0. Register creates the axis and
 * subscribes the handlers, and UnRegister removes both. OnEnable does nothing, so the handlers
 * stay unattached until Register is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Base;


public class InputUI2Button : MonoBehaviour {
  public Button BtNegative;
  public Button BtPositive;

  private CrossPlatformInputManager.VirtualAxis _verticalVirtualAxis;

  public string VerticalAxisName = "Vertical";

  public void Register() {
    // Handlers are subscribed only when this call creates the axis, so repeated Register calls
    // don't subscribe them twice.
    if (!string.IsNullOrEmpty(VerticalAxisName) && _verticalVirtualAxis == null) {
      _verticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(VerticalAxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_verticalVirtualAxis);

      if (BtNegative != null) {
        ObjectEventListener.Get(BtNegative.gameObject).PointerDownEvent += OnBtNegativeDown;
        ObjectEventListener.Get(BtNegative.gameObject).PointerUpEvent += OnBtNegativeUp;
      }

      if (BtPositive != null) {
        ObjectEventListener.Get(BtPositive.gameObject).PointerDownEvent += OnBtPositiveDown;
        ObjectEventListener.Get(BtPositive.gameObject).PointerUpEvent += OnBtPositiveUp;
      }
    }
  }

  public void UnRegister() {
    if (CrossPlatformInputManager.AxisExists(VerticalAxisName)) {
      CrossPlatformInputManager.UnRegisterVirtualAxis(VerticalAxisName);
    }

    // Clearing the field lets a later Register create a new axis and subscribe the handlers again.
    _verticalVirtualAxis = null;

    if (BtNegative != null) {
      ObjectEventListener.Get(BtNegative.gameObject).PointerDownEvent -= OnBtNegativeDown;
      ObjectEventListener.Get(BtNegative.gameObject).PointerUpEvent -= OnBtNegativeUp;
    }
    if (BtPositive != null) {
      ObjectEventListener.Get(BtPositive.gameObject).PointerDownEvent -= OnBtPositiveDown;
      ObjectEventListener.Get(BtPositive.gameObject).PointerUpEvent -= OnBtPositiveUp;
    }
  }

  /// <summary>
  /// Does nothing before Register() or after UnRegister(), since the axis is null then.
  /// </summary>
  public void Reset() {
    _verticalVirtualAxis?.Update(0);
  }

  void OnEnable() {
  }

  void OnDisable() {
  }

  // Use this for initialization
  void Start() {
  }

  void OnBtNegativeDown(Transform tf, UnityEngine.EventSystems.PointerEventData data) {
    _verticalVirtualAxis.Update(-1f);
  }

  void OnBtNegativeUp(Transform tf, UnityEngine.EventSystems.PointerEventData data) {
    _verticalVirtualAxis.Update(0f);

    // With only the negative button assigned, release sets the axis to +1, so it switches between
    // -1 while held and +1 otherwise.
    if (BtPositive == null) {
      _verticalVirtualAxis.Update(1);
    }
  }

  void OnBtPositiveDown(Transform tf, UnityEngine.EventSystems.PointerEventData data) {
    _verticalVirtualAxis.Update(1f);
  }

  void OnBtPositiveUp(Transform tf, UnityEngine.EventSystems.PointerEventData data) {
    _verticalVirtualAxis.Update(0f);

    // In the mirror case, with only the positive button assigned, release leaves the axis at -1.
    if (BtNegative == null) {
      _verticalVirtualAxis.Update(-1);
    }
  }
}
