using UnityEngine;

/// <summary>
/// Holds tachometer, needle and skin references. OnGUI draws nothing.
/// </summary>
public class MotorGUI : MonoBehaviour {

  public Texture2D arrow;
  public Texture2D tachoMeter;
  public GUISkin GUISkin;
  int gearst;
  int pixel;
  float thisAngle = -150;

  void OnGUI() {
  }
}
