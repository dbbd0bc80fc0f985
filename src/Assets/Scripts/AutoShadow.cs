/*
 * Fades the shadow overlay by playing a named legacy Animation clip on every Animation component
 * found on shadow and its active children.
 */
using UnityEngine;

public class AutoShadow : MonoBehaviour
{
    public GameObject shadow;
    public void ShaodwToLight()
    {
        foreach (Animation s in shadow.GetComponentsInChildren<Animation>())
        {
            s.Play("autoShadow_light");
        }
    }

    public void LightToShaodw()
    {
        foreach (Animation s in shadow.GetComponentsInChildren<Animation>())
        {
            s.Play("autoShadow_dark");
        }
    }
}
