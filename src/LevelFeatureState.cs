/// <summary>
/// A level's saved state; MainController moves a state on by adding one.
/// </summary>
public enum LevelFeatureState
{
	Lock,
	next,
	current
}
