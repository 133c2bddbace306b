/// <summary>
/// Pool group names of the run's prefabs.
/// </summary>
public static class PrefabGroupNameConfig
{
    public const string ObstacleName = "Obstacle";
    public const string PropName = "Prop";
    public const string DefendObstacleName = "DefendObstacle";
    public const string PickupName = "Pickup";
}
