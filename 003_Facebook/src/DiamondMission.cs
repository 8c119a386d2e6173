using System.Collections.Generic;

/// <summary>
/// The star milestones of one PVE mission, in file order; PveDiamondManager.GetDiamond indexes them
/// by button.
/// </summary>
public class DiamondMission
{
	public List<DiamondPoint> points = new List<DiamondPoint>();

	public DiamondMission()
	{
	}

	public void AddPoint(int stars, int diamonds, bool geted)
	{
		points.Add(new DiamondPoint(stars, diamonds, geted));
	}
}
