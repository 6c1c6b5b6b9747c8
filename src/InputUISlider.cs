/*
 * Feeds a UI slider's position into one virtual cross-platform axis. Each frame, Update maps the
 * slider's value from 0..1 onto Min..Max and pushes it. Releasing the pointer calls Reset, which
 * snaps the slider back to its middle. Register must be called for the axis and listeners to
 * exist, since OnEnable does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Base;


public class InputUISlider : MonoBehaviour {
  [SerializeField]
  Slider Sd;

  private CrossPlatformInputManager.VirtualAxis _virtualAxis;

  // config
  public string AxisName = "Slider";
  public float Min = -1f;
  public float Max = 1f;
  private float _axisValue;

  public void Register() {
    if (!string.IsNullOrEmpty(AxisName) && _virtualAxis == null) {
      _virtualAxis = new CrossPlatformInputManager.VirtualAxis(AxisName);
      CrossPlatformInputManager.RegisterVirtualAxis(_virtualAxis);

      ObjectEventListener.Get(Sd.gameObject).PointerDownEvent += OnSdPointerDown;
      ObjectEventListener.Get(Sd.gameObject).PointerUpEvent += OnSdPointerUp;
      Sd.onValueChanged.AddListener(OnSdValueChanged);
    }
  }

  public void UnRegister() {
    if (CrossPlatformInputManager.AxisExists(AxisName)) {
      CrossPlatformInputManager.UnRegisterVirtualAxis(AxisName);
    }

    _virtualAxis = null;

    ObjectEventListener.Get(Sd.gameObject).PointerDownEvent -= OnSdPointerDown;
    ObjectEventListener.Get(Sd.gameObject).PointerUpEvent -= OnSdPointerUp;
    Sd.onValueChanged.RemoveListener(OnSdValueChanged);
  }

  public void Reset() {
    _axisValue = 0;
    // With the default Min of -1 and Max of 1, the midpoint 0.5 maps to 0 in the next Update.
    Sd.value = 0.5f;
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
    // InverseLerp clamps to 0..1, so with the defaults a value of 0.75 gives 0.5. This runs every
    // frame, so the slider's current value replaces whatever _axisValue held before.
    _axisValue = Mathf.Lerp(Min, Max, Mathf.InverseLerp(0, 1, Sd.value));
    UpdateVirtualAxes(_axisValue);
  }

  void UpdateVirtualAxes(float value) {
    if (_virtualAxis != null) {
      _virtualAxis.Update(value);
    }
  }

  void OnSdPointerDown(Transform tf, UnityEngine.EventSystems.PointerEventData data) {
  }

  void OnSdPointerUp(Transform tf, UnityEngine.EventSystems.PointerEventData data) {
    Reset();
  }

  void OnSdValueChanged(float value) {
    _axisValue = Mathf.Lerp(-1, 1, Mathf.InverseLerp(0, 1, value));
  }
}
