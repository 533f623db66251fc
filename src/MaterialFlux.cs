/*
 * Starts repeating timers in Start according to the inspector flags. With flashing set, the mesh
 * renderer toggles on and off every flashEvery seconds after flashDelay. With colorFlux set,
 * curFluxInd advances every fluxEvery seconds after fluxDelay and wraps to zero at colors.Length.
 */
using UnityEngine;

public class MaterialFlux : MonoBehaviour
{
    MeshRenderer light1;
    int curFluxInd;
    public float flashEvery = 1f;
    public float fluxEvery = .5f;
    public bool flashing;
    public float flashDelay;
    public bool colorFlux;
    public Color[] colors;
    public float fluxDelay;
    // Use this for initialization
    void Start()
    {
        light1 = GetComponent<MeshRenderer>();
        if (flashing)
        {
            InvokeRepeating("FlashLight", flashDelay, flashEvery);
        }
        if (colorFlux)
        {
            InvokeRepeating("ColorFlux", fluxDelay, fluxEvery);
        }
    }
    void FlashLight()
    {
        light1.enabled = !light1.enabled;
    }
    void ColorFlux()
    {
        curFluxInd++;
        if (curFluxInd >= colors.Length)
        {
            curFluxInd = 0;
        }
    }
}
