/*
 * Pet states coded 0 to 3: unowned, unhatched, hatching, hatched.
 */
using UTools;
using UnityEngine;

namespace Data
{
    public enum PetCondition
    {
        未拥有 = 0,
        未孵化 = 1,
        孵化中 = 2,
        已孵化 = 3,
    }
}
