using UnityEngine;

/// <summary>
/// One item of the touch layout: the GUITexture that shows it and takes its touches, and the
/// values read from them.
/// </summary>
public class TouchItem : iTouchItem
{
	public GUITexture Texture;
	
	public TouchItem(GUITexture texture)
	{
		Texture = texture;
	}
	
	public bool IsPressed { get; set; }
	
	public bool IsToggled { get; set; }
	
	public float CurrentAngle { get; set; }
	
	public float CurrentFloat { get; set; }
	
	public int CurrentInt { get; set; }
}
