using UnityEngine;

/// <summary>
/// The runner's mount and pet: the driver riding along and their models; the rider's place on the ship.
/// </summary>
public class ShipsControl : MonoBehaviour
{
    public bool isHaveDriver;
    public bool isHavePet;
    public GameObject Driver { get; set; }
    public PlayerModelController driverModelCtrl;
    public PetModelController petModelCtrl;

    /// <summary>The rider's model sits at modelPos on the ship.</summary>
    public void SetModelPos(Vector3 modelPos)
    {
        PlayerModelController model = GetComponent<CharacterControl>().characterModelCtrl;
        if (model != null)
            model.transform.localPosition = modelPos;
    }
}
