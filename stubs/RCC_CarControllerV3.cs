/*
 * Stand-in for the car-physics asset's controller, RCC_CarControllerV3: no physics here. The host
 * sets speed as the bus moves; the game reads it and sets the gearbox mode, neutral and the gear.
 */
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool semiAutomaticGear;
    public bool NGear;
    public int currentGear;

    IEnumerator ChangingGear(int gear)
    {
        currentGear = gear;
        yield break;
    }
}
