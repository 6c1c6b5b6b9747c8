using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


/// <summary>
/// Maps device tilt onto two virtual axes; axes exist only after Register() is called, since
/// OnEnable does not register them.
/// </summary>
public class InputGSensor : MonoBehaviour {
  private CrossPlatformInputManager.VirtualAxis _horizontalVirtualAxis; // Reference to the joystick in the cross platform input
  private CrossPlatformInputManager.VirtualAxis _verticalVirtualAxis; // Reference to the joystick in the cross platform input

  // Function
  public bool UseAxisValueX = true;
  public bool UseAxisValueY = true;

  // Config
  public string HorizontalAxisName = "Horizontal"; // The name given to the horizontal axis for the cross platform input
  public string VerticalAxisName = "Vertical"; // The name given to the vertical axis for the cross platform input
  private Vector2 _axisValue = Vector2.zero;

  /// <summary>
  /// The null checks make repeated calls harmless; an empty axis name skips that axis entirely.
  /// </summary>
  public void Register() {
    // add new axes to the cross platform input
    if (!string.IsNullOrEmpty(HorizontalAxisName) && _horizontalVirtualAxis == null) {
      _horizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(HorizontalAxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_horizontalVirtualAxis);
    }

    if (!string.IsNullOrEmpty(VerticalAxisName) && _verticalVirtualAxis == null) {
      _verticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(VerticalAxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_verticalVirtualAxis);
    }
  }

  /// <summary>
  /// Unregisters by name, so another component's axis with the same name is removed too.
  /// </summary>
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

  /// <summary>
  /// Pushes zero to both axes, but the next Update overwrites it with the current tilt.
  /// </summary>
  public void Reset() {
    _axisValue = Vector2.zero;
    UpdateVirtualAxes(_axisValue);
  }

  void OnEnable() {
  }

  void OnDisable() {
  }

  // Use this for initialization
  void Start() {
  }

  // Update is called once per frame
  void Update() {
    // Tilt of -0.2..0.2 maps linearly to -1..1 and clamps beyond; e.g. 0.1 gives t 0.75 and output
    // 0.5.
    _axisValue.x = (UseAxisValueX ? (Mathf.Lerp(-1, 1, Mathf.InverseLerp(-0.2f, 0.2f, Input.acceleration.x))) : 0);
    _axisValue.y = (UseAxisValueY ? (Mathf.Lerp(-1, 1, Mathf.InverseLerp(-0.2f, 0.2f, Input.acceleration.y))) : 0);

    UpdateVirtualAxes(_axisValue);
  }

  /// <summary>
  /// Either axis may be unregistered, so each is checked before updating.
  /// </summary>
  void UpdateVirtualAxes(Vector2 value) {
    if (_horizontalVirtualAxis != null) {
      _horizontalVirtualAxis.Update(value.x);
    }

    if (_verticalVirtualAxis != null) {
      _verticalVirtualAxis.Update(value.y);
    }
  }
}
