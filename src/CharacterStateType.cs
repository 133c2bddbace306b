/// <summary>
/// The runner's movement modes (CharacterControl.OnCharacterStateChange).
/// </summary>
public enum CharacterStateType
{
    Running,
    SplineRun,
    PathRun,
}
