using UnityEngine;

/// <summary>
/// The run's tutorial: the gesture it waits for and the one given.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public bool isTutorial;
    public bool isEnableInput;
    public Gesture curGesture;
    public Gesture inputGesture;

    /// <summary>Goes on once the expected gesture has been given.</summary>
    public void Logic()
    {
    }
}
