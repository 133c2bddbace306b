using UnityEngine;

/// <summary>
/// A pet's model: its animator control and its level (0 to 2 within the pet's three items).
/// </summary>
public class PetModelController : MonoBehaviour
{
    public AnimatorControl aniControl;
    public int petLevel;

    public void InitFromUI(int petId)
    {
    }
}
