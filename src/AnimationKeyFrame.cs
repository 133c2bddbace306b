using System;

/// <summary>
/// Keyframes of a result camera's animation.
/// </summary>
[Serializable]
public class AnimationKeyFrame
{

}
