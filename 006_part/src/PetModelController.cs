using UnityEngine;

/// <summary>
/// A pet's model: its animator control and level.
/// </summary>
public class PetModelController : MonoBehaviour
{
    public AnimatorControl aniControl;
    public int petLevel;

    public void InitFromUI(int petId)
    {
    }
}
