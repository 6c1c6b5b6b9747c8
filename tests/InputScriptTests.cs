using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>
/// One test a job, through the scripts as the example joins them. The device input and the axes
/// are static, so all tests stand in one class, which xunit runs one at a time.
/// </summary>
public class InputScriptTests {
  /// <summary>
  /// Replaces the whole touch array, so the number of positions becomes the touch count; no
  /// arguments means no finger is down.
  /// </summary>
  static void Touches(params Vector2[] positions) {
    Input.touches = positions.Select(position => new Touch { position = position }).ToArray();
  }

  /// <summary>
  /// GetComponent returns null where nothing on the target's object implements the interface, so
  /// the call then throws NullReferenceException.
  /// </summary>
  static void Pointer(Component target, bool down) {
    if (down) {
      target.gameObject.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
    }
    else {
      target.gameObject.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
    }
  }

  [Fact]
  public void TiltDrivesBothAxesAfterRegister() {
    InputGSensor gSensor = new GameObject().AddComponent<InputGSensor>();
    gSensor.Register();
    Input.acceleration = new Vector3(0.1f, -0.3f, 0);
    // No frame loop runs here, so the axes change only when a test sends Update.
    gSensor.SendMessage("Update");
    // The third argument is the number of decimal places compared, which allows for float
    // rounding.
    Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 3);
    Assert.Equal(-1f, CrossPlatformInputManager.GetAxis("Vertical"));

    // With X use turned off, the next Update must write 0 rather than keep the last 0.5.
    gSensor.UseAxisValueX = false;
    gSensor.SendMessage("Update");
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Horizontal"));

    gSensor.UnRegister();
    Assert.False(CrossPlatformInputManager.AxisExists("Horizontal"));
    Assert.False(CrossPlatformInputManager.AxisExists("Vertical"));
  }

  [Fact]
  public void DragDrivesMouseAxesWhileEnabled() {
    InputTouchDrag drag = new GameObject().AddComponent<InputTouchDrag>();
    // The axis exists before any Update because AddComponent already ran OnEnable.
    Assert.True(CrossPlatformInputManager.AxisExists("Mouse X"));
    Touches(new Vector2(960, 540));
    drag.SendMessage("Update");
    // A move of 5.76 in x and -3.24 in y is 0.3% of the 1920x1080 screen each way, expected as 0.5
    // and -0.5.
    Touches(new Vector2(965.76f, 536.76f));
    drag.SendMessage("Update");
    Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Mouse X"), 3);
    Assert.Equal(-0.5f, CrossPlatformInputManager.GetAxis("Mouse Y"), 3);

    Touches();
    drag.SendMessage("Update");
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Mouse X"));
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Mouse Y"));

    // The enabled setter calls OnDisable, which must remove both axes.
    drag.enabled = false;
    Assert.False(CrossPlatformInputManager.AxisExists("Mouse X"));
    Assert.False(CrossPlatformInputManager.AxisExists("Mouse Y"));
  }

  [Fact]
  public void DragWithoutVerticalAxisStillDrivesMouseX() {
    InputTouchDrag drag = new GameObject().AddComponent<InputTouchDrag>();
    // The empty name is set between a disable and an enable, so it takes effect through the
    // OnEnable the setter calls.
    drag.enabled = false;
    drag.VerticalAxisName = "";
    drag.enabled = true;
    Touches(new Vector2(960, 540));
    drag.SendMessage("Update");
    Touches(new Vector2(965.76f, 540));
    drag.SendMessage("Update");
    Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Mouse X"), 3);
    Assert.False(CrossPlatformInputManager.AxisExists("Mouse Y"));
    drag.enabled = false;
  }

  [Fact]
  public void PinchDrivesScrollWheelWhileEnabled() {
    InputTouchPinch pinch = new GameObject().AddComponent<InputTouchPinch>();
    Touches(new Vector2(900, 540), new Vector2(1000, 540));
    pinch.SendMessage("Update");
    // The gap between the fingers grows from 100 to 105.4, expected as 0.5 on the scroll wheel.
    Touches(new Vector2(900, 540), new Vector2(1005.4f, 540));
    pinch.SendMessage("Update");
    Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Mouse ScrollWheel"), 3);

    // With one finger left, the pinch ends and the axis must read 0.
    Touches(new Vector2(900, 540));
    pinch.SendMessage("Update");
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Mouse ScrollWheel"));

    pinch.enabled = false;
    Assert.False(CrossPlatformInputManager.AxisExists("Mouse ScrollWheel"));
  }

  [Fact]
  public void ButtonsDriveVerticalUntilUnRegistered() {
    InputUI2Button buttons = new GameObject().AddComponent<InputUI2Button>();
    buttons.BtNegative = new GameObject().AddComponent<Button>();
    buttons.BtPositive = new GameObject().AddComponent<Button>();
    buttons.Register();
    // Pointer handlers set the axis at once, with no Update in between.
    Pointer(buttons.BtNegative, true);
    Assert.Equal(-1f, CrossPlatformInputManager.GetAxis("Vertical"));
    Pointer(buttons.BtNegative, false);
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Vertical"));
    Pointer(buttons.BtPositive, true);
    Assert.Equal(1f, CrossPlatformInputManager.GetAxis("Vertical"));

    buttons.UnRegister();
    Assert.False(CrossPlatformInputManager.AxisExists("Vertical"));
    // A press after UnRegister must not bring the axis back.
    Pointer(buttons.BtPositive, true);
    Assert.False(CrossPlatformInputManager.AxisExists("Vertical"));

    buttons.BtPositive = null;
    buttons.Register();
    Pointer(buttons.BtNegative, true);
    Pointer(buttons.BtNegative, false);
    Assert.Equal(1f, CrossPlatformInputManager.GetAxis("Vertical"));
    buttons.UnRegister();
  }

  [Fact]
  public void ButtonsResetIsHarmlessBeforeRegisterAndZeroesAfter() {
    InputUI2Button buttons = new GameObject().AddComponent<InputUI2Button>();
    buttons.BtNegative = new GameObject().AddComponent<Button>();
    // Reset before Register must not throw, though no axis exists yet.
    buttons.Reset();
    buttons.Register();
    Pointer(buttons.BtNegative, true);
    buttons.Reset();
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Vertical"));
    buttons.UnRegister();
  }

  [Fact]
  public void SliderDrivesAxisAndSnapsBackOnRelease() {
    InputUISlider sliderInput = new GameObject().AddComponent<InputUISlider>();
    Slider slider = new GameObject().AddComponent<Slider>();
    // Sd is not public, so it is set by reflection.
    typeof(InputUISlider).GetField("Sd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sliderInput, slider);
    sliderInput.Register();
    slider.value = 0.75f;
    sliderInput.SendMessage("Update");
    Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Slider"));

    // Releasing the slider is expected to return it to 0.5, its middle, and to zero the axis.
    Pointer(slider, false);
    Assert.Equal(0.5f, slider.value);
    Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Slider"));

    sliderInput.UnRegister();
    Assert.False(CrossPlatformInputManager.AxisExists("Slider"));
  }

  [Fact]
  public void NpcSpawnSettingCloneCopiesEveryField() {
    NPCSpawnSetting changed = new NPCSpawnSetting {
      OneWay = false, Interval = 1f, ReverseInterval = 2f, NpcAIChangeLaneTime = 3f,
      ReverseSpeedMax = 4f, NpcTrafficSpeedMax = 5f, NpcExtRacingSpeedMax = 6f
    };
    NPCSpawnSetting copy = new NPCSpawnSetting();
    copy.Clone(changed);
    // One tuple compares all seven fields, and every value differs, so a field copied into the
    // wrong place fails.
    Assert.Equal((false, 1f, 2f, 3f, 4f, 5f, 6f), (copy.OneWay, copy.Interval, copy.ReverseInterval,
      copy.NpcAIChangeLaneTime, copy.ReverseSpeedMax, copy.NpcTrafficSpeedMax, copy.NpcExtRacingSpeedMax));
  }
}
