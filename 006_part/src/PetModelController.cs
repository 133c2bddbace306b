using UnityEngine;

/// <summary>
/// A pet's model: its animator control, the pet it shows and its level (0 to 2 within the pet's three items).
/// </summary>
public class PetModelController : MonoBehaviour
{
    public AnimatorControl aniControl;
    public int petLevel;
    public int petId;

    public void InitFromUI(int petId)
    {
        this.petId = petId;
    }
}
