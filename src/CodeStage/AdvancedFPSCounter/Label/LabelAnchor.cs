/*
 * Names the four screen corners a label can be anchored to.
 */
namespace CodeStage.AdvancedFPSCounter.Label
{
	public enum LabelAnchor : byte
	{
		UpperLeft,
		UpperRight,
		LowerLeft,
		LowerRight
	}
}
