using UnityEngine;

/// <summary>
/// The runner's mount and pet: the driver riding along and their models.
/// </summary>
public class ShipsControl : MonoBehaviour
{
    public bool isHaveDriver;
    public bool isHavePet;
    public GameObject Driver { get; set; }
    public PlayerModelController driverModelCtrl;
    public PetModelController petModelCtrl;

    public void SetModelPos(Vector3 modelPos)
    {
    }
}
