// The start: plays the engine's part for the input scripts. It creates their objects, feeds made-up
// device input frame by frame, calls Update on each enabled script as the frame loop does, and
// prints every axis as the game reads it through CrossPlatformInputManager.GetAxis.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

InputGSensor gSensor = new GameObject().AddComponent<InputGSensor>();
InputTouchDrag drag = new GameObject().AddComponent<InputTouchDrag>();
InputTouchPinch pinch = new GameObject().AddComponent<InputTouchPinch>();
InputUI2Button buttons = new GameObject().AddComponent<InputUI2Button>();
InputUISlider sliderInput = new GameObject().AddComponent<InputUISlider>();
MonoBehaviour[] scripts = { gSensor, drag, pinch, buttons, sliderInput };

// The scene's part: the buttons and the slider, set into the scripts' fields, and an axis name for
// the buttons, since the tilt's "Vertical" would keep theirs out.
buttons.BtNegative = new GameObject().AddComponent<Button>();
buttons.BtPositive = new GameObject().AddComponent<Button>();
buttons.VerticalAxisName = "Throttle";
Slider slider = new GameObject().AddComponent<Slider>();
slider.value = 0.5f;
typeof(InputUISlider).GetField("Sd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sliderInput, slider);

// The game registers the scripts that don't register on enable.
gSensor.Register();
buttons.Register();
sliderInput.Register();

string[] axisNames = { "Horizontal", "Vertical", "Mouse X", "Mouse Y", "Mouse ScrollWheel", "Throttle", "Slider" };

void Frame(string what) {
  foreach (MonoBehaviour script in scripts.Where(script => script.enabled)) {
    script.SendMessage("Update");
  }
  Console.WriteLine($"{what,-18}" + string.Join("  ", axisNames.Select(name => $"{name} {CrossPlatformInputManager.GetAxis(name),5:0.00}")));
}

void Touches(params Vector2[] positions) {
  Input.touches = positions.Select(position => new Touch { position = position }).ToArray();
}

void Pointer(Component target, bool down) {
  if (down) {
    target.gameObject.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
  }
  else {
    target.gameObject.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
  }
}

Frame("at rest");
Input.acceleration = new Vector3(0.1f, -0.3f, 0);
Frame("tilt");
Input.acceleration = Vector3.zero;
Touches(new Vector2(960, 540));
Frame("finger down");
Touches(new Vector2(965.76f, 536.76f));
Frame("finger moved");
Touches();
Frame("finger lifted");
Touches(new Vector2(900, 540), new Vector2(1000, 540));
Frame("two fingers down");
Touches(new Vector2(900, 540), new Vector2(1005.4f, 540));
Frame("pinch out");
Touches();
Frame("fingers lifted");
Pointer(buttons.BtNegative, true);
Frame("negative pressed");
Pointer(buttons.BtNegative, false);
Frame("negative released");
Pointer(buttons.BtPositive, true);
Frame("positive pressed");
Pointer(buttons.BtPositive, false);
Frame("positive released");
slider.value = 0.75f;
Frame("slider moved");
Pointer(slider, false);
Frame("slider released");

drag.enabled = false;
pinch.enabled = false;
gSensor.UnRegister();
buttons.UnRegister();
sliderInput.UnRegister();
Console.WriteLine("axes still registered: " + axisNames.Count(CrossPlatformInputManager.AxisExists));

NPCSpawnSetting changed = new NPCSpawnSetting { OneWay = false, Interval = 30f, NpcTrafficSpeedMax = 60f };
NPCSpawnSetting copy = new NPCSpawnSetting();
copy.Clone(changed);
Console.WriteLine($"cloned NPC spawn setting: OneWay {copy.OneWay}, Interval {copy.Interval}, ReverseInterval {copy.ReverseInterval}, "
  + $"NpcAIChangeLaneTime {copy.NpcAIChangeLaneTime}, ReverseSpeedMax {copy.ReverseSpeedMax}, "
  + $"NpcTrafficSpeedMax {copy.NpcTrafficSpeedMax}, NpcExtRacingSpeedMax {copy.NpcExtRacingSpeedMax}");
