/*
 * Turns a one-finger touch drag into two virtual cross-platform axes, named like the mouse axes,
 * so code that reads those axes gets drag input on touch screens. Update watches the touch count
 * to start, feed and end a drag. OnDragUpdate maps the finger's offset from a slowly trailing
 * reference point to -1..1 per axis and pushes it through UpdateVirtualAxes. The axes are
 * registered in OnEnable and removed in OnDisable, and each push is skipped while an axis field is
 * null.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


public class InputTouchDrag : MonoBehaviour {
  private CrossPlatformInputManager.VirtualAxis _horizontalVirtualAxis;
  private CrossPlatformInputManager.VirtualAxis _verticalVirtualAxis;

  private int _lastFrameTouchCount;
  private bool _dragging;

  // config
  public string HorizontalAxisName = "Mouse X";
  public string VerticalAxisName = "Mouse Y";
  private Vector3 _axisValue = Vector3.zero;
  /// <summary>
  /// Fraction of the screen size that counts as full deflection: on a 1080-pixel-wide screen, an x
  /// offset of 6.48 pixels or more gives 1.
  /// </summary>
  float TouchRangeOfScreen = 0.006f;

  public void Register() {
    if (!string.IsNullOrEmpty(HorizontalAxisName) && _horizontalVirtualAxis == null) {
      _horizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(HorizontalAxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_horizontalVirtualAxis);
    }

    if (!string.IsNullOrEmpty(VerticalAxisName) && _verticalVirtualAxis == null) {
      _verticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(VerticalAxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_verticalVirtualAxis);
    }
  }

  public void UnRegister() {
    if (CrossPlatformInputManager.AxisExists(HorizontalAxisName)) {
      CrossPlatformInputManager.UnRegisterVirtualAxis(HorizontalAxisName);
    }

    _horizontalVirtualAxis = null;

    if (CrossPlatformInputManager.AxisExists(VerticalAxisName)) {
      CrossPlatformInputManager.UnRegisterVirtualAxis(VerticalAxisName);
    }

    _verticalVirtualAxis = null;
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
    // A drag starts only on the frame the count changes to exactly one, such as 0 to 1 or 2 to 1.
    // The reference point resets to the touch, so that frame's update sees zero offset.
    if (Input.touchCount == 1 && _lastFrameTouchCount != Input.touchCount) {
      _dragging = true;
      _dragPosCurrent = Input.GetTouch(0).position;
      OnDragStart();
    }

    if (_dragging) {
      if (Input.touchCount == 1) {
        OnDragUpdate(Input.GetTouch(0).position);
      }
      else {
        _dragging = false;
        OnDragEnd();
      }
    }

    _lastFrameTouchCount = Input.touchCount;
  }

  void OnDragStart() {
  }

  Vector2 _dragPosCurrent = Vector2.zero;

  void OnDragUpdate(Vector2 current) {
    float deltaX = (Screen.width * TouchRangeOfScreen);
    float deltaY = (Screen.height * TouchRangeOfScreen);

    float t;
    t = Mathf.InverseLerp(-deltaX, deltaX, current.x - _dragPosCurrent.x);
    _axisValue.x = Mathf.Lerp(-1, 1, t);

    t = Mathf.InverseLerp(-deltaY, deltaY, current.y - _dragPosCurrent.y);
    _axisValue.y = Mathf.Lerp(-1, 1, t);

    UpdateVirtualAxes(_axisValue);

    // The reference moves 10% of the way toward the finger each frame, so a finger held still 10
    // pixels away is 9 pixels away on the next frame, and the axis decays toward 0.
    _dragPosCurrent = Vector2.Lerp(_dragPosCurrent, current, 0.1f);
  }

  void OnDragEnd() {
    _axisValue.x = 0;
    _axisValue.y = 0;

    UpdateVirtualAxes(_axisValue);
  }

  void UpdateVirtualAxes(Vector3 value) {
    _horizontalVirtualAxis?.Update(value.x);
    _verticalVirtualAxis?.Update(value.y);
  }

  void On_InputController_DragStart(Vector3 clickPosition, bool isLongTap) {
  }

  void On_InputController_DragUpdate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset) {
    float deltaX = (Screen.width * TouchRangeOfScreen);
    float deltaY = (Screen.height * TouchRangeOfScreen);
    _axisValue.x = Mathf.Lerp(-1, 1, Mathf.InverseLerp(-deltaX, deltaX, dragPosCurrent.x - dragPosStart.x));
    _axisValue.y = Mathf.Lerp(-1, 1, Mathf.InverseLerp(-deltaY, deltaY, dragPosCurrent.y - dragPosStart.y));
  }

  void On_InputController_DragStop(Vector3 dragStopPos, Vector3 dragFinalMomentum) {
    _axisValue.x = 0;
    _axisValue.y = 0;
  }
}
