/// <summary>
/// Holds tunable traffic spawn values: spawn intervals, lane-change time and speed caps for
/// traffic, reverse traffic and racing NPCs. Clone copies every field from another instance over
/// this one and throws on a null argument.
/// </summary>
public class NPCSpawnSetting {
  public bool OneWay = true; // traffic only for one way.
  public float Interval = 50f;
  public float ReverseInterval = 100f;
  public float NpcAIChangeLaneTime = 1.5f;
  public float ReverseSpeedMax = 50f; // default traffic speed
  public float NpcTrafficSpeedMax = 50f;
  public float NpcExtRacingSpeedMax = 70f;

  public void Clone(NPCSpawnSetting setting) {
    OneWay = setting.OneWay;
    Interval = setting.Interval;
    ReverseInterval = setting.ReverseInterval;
    NpcAIChangeLaneTime = setting.NpcAIChangeLaneTime;
    ReverseSpeedMax = setting.ReverseSpeedMax;
    NpcTrafficSpeedMax = setting.NpcTrafficSpeedMax;
    NpcExtRacingSpeedMax = setting.NpcExtRacingSpeedMax;
  }
}
