/// <summary>
/// One road shoulder of a track material: its slope in degrees (0 flat outwards, 90 straight up) and its width.
/// </summary>
public class RoadShoulderInfo
{
    public float angle;
    public float shoulderWidth;
}
