/*
 * Turns a two-finger pinch into one virtual cross-platform axis named like the scroll wheel.
 * Update starts a pinch when the touch count becomes exactly two, keeps it while more than one
 * touch remains, and zeroes the axis when it ends. OnPinchUpdate maps the change in finger
 * distance against a trailing reference to -1..1.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


public class InputTouchPinch : MonoBehaviour {
  private CrossPlatformInputManager.VirtualAxis _pinchVirtualAxis;

  private float _axisValue;
  private float _pinchCurrent;
  private int _lastFrameTouchCount;
  private bool _pinching;

  // config
  public string PinchAxisName = "Mouse ScrollWheel";
  private float TouchRangeOfScreen = 0.01f;

  public void Register() {
    Debug.Log("[InputTouchPinch.Register]");
    if (!string.IsNullOrEmpty(PinchAxisName) && _pinchVirtualAxis == null) {
      _pinchVirtualAxis = new CrossPlatformInputManager.VirtualAxis(PinchAxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_pinchVirtualAxis);
    }
  }

  public void UnRegister() {
    if (CrossPlatformInputManager.AxisExists(PinchAxisName)) {
      CrossPlatformInputManager.UnRegisterVirtualAxis(PinchAxisName);
    }
    _pinchVirtualAxis = null;
  }

  void OnEnable() {
    Register();
  }

  void OnDisable() {
    UnRegister();
  }

  // Use this for initialization
  void Start() {
  }

  // Update is called once per frame
  void Update() {
    if (Input.touchCount == 2 && _lastFrameTouchCount != Input.touchCount) {
      _pinching = true;
      _pinchCurrent = Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
      OnPinchStart();
    }

    if (_pinching) {
      // Three or more touches keep the pinch going, measured between touches 0 and 1.
      if (Input.touchCount > 1) {
        OnPinchUpdate(Vector3.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position));
      }
      else {
        _pinching = false;
        OnPinchEnd();
      }
    }

    _lastFrameTouchCount = Input.touchCount;
  }

  void OnPinchStart() {
  }

  void OnPinchUpdate(float current) {
    // On a 1920-pixel-tall screen delta is 19.2, so fingers 9.6 pixels farther apart than the
    // reference give t of 0.75 and an axis value of 0.5. Spreading the fingers gives a positive
    // value and pinching them in gives a negative one.
    float delta = Screen.height * TouchRangeOfScreen;
    float t = Mathf.InverseLerp(-delta, delta, current - _pinchCurrent);
    _axisValue = Mathf.Lerp(-1, 1, t);

    UpdateVirtualAxes(_axisValue);
    _pinchCurrent = Mathf.Lerp(_pinchCurrent, current, 0.1f);
  }

  void OnPinchEnd() {
    _axisValue = 0;
    UpdateVirtualAxes(_axisValue);
  }

  void UpdateVirtualAxes(float value) {
    _pinchVirtualAxis?.Update(value);
  }
}
