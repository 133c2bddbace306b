using UnityEngine;

/// <summary>
/// The run's tutorial: while isTutorial, the gesture it waits for (curGesture) and the one given during the step
/// (inputGesture, none until then).
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public bool isTutorial;
    public bool isEnableInput;
    public Gesture curGesture;
    public Gesture? inputGesture;

    /// <summary>Goes on once the expected gesture has been given: the tutorial's step is done. Each swipe is weighed once.</summary>
    public void Logic()
    {
        if (inputGesture == curGesture)
            isTutorial = false;
        inputGesture = null;
    }
}
