/// <summary>
/// State each touch control exposes: press and toggle flags plus angle, float and integer values.
/// </summary>
public interface iTouchItem
{
	bool IsPressed { get; set; }
	
	bool IsToggled { get; set; }
	
	float CurrentAngle { get; set; }
	
	float CurrentFloat { get; set; }
	
	int CurrentInt { get; set; }
}
