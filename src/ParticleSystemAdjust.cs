/*
 * Exposes a delay field, limited to 0–100 in the Inspector, on a component that also runs in edit
 * mode.
 */
using UnityEngine;

#region ParticleSystem
[ExecuteInEditMode]
public class ParticleSystemAdjust : MonoBehaviour
{
    [Range(0, 100)]
    public float delay = 0;
}
#endregion
