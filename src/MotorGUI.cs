using UnityEngine;

/// <summary>
/// Draws the tachometer with its needle for the MotorControlStart on the same object, and the gear.
/// </summary>
public class MotorGUI : MonoBehaviour {

  public Texture2D arrow;
  public Texture2D tachoMeter;
  public GUISkin GUISkin;
  int gearst;
  int pixel;
  float thisAngle = -150;

  void OnGUI() {
    MotorControlStart motor = GetComponent<MotorControlStart>();
    gearst = motor.currentGear;
    pixel = Screen.height / 4;
    // -150 degrees at 0 RPM to +150 at 5500, the bike's ceiling.
    thisAngle = Mathf.Lerp(-150, 150, motor.motorRPM / 5500);
    GUI.skin = GUISkin;
    Rect tacho = new Rect(Screen.width - pixel, Screen.height - pixel, pixel, pixel);
    GUI.DrawTexture(tacho, tachoMeter);
    Matrix4x4 matrix = GUI.matrix;
    GUIUtility.RotateAroundPivot(thisAngle, new Vector2(tacho.x + pixel / 2, tacho.y + pixel / 2));
    GUI.DrawTexture(tacho, arrow);
    GUI.matrix = matrix;
    GUI.Label(new Rect(tacho.x + pixel / 2, tacho.y + pixel * 3 / 4, pixel / 4, pixel / 8), gearst.ToString());
  }
}
