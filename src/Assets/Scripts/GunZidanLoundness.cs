/*
 * Trigger area that emits loudness at each bullet tagged Zidan passing through it.
 */
using UnityEngine;
public class GunZidanLoundness : MonoBehaviour
{
    public float loudness;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Zidan"))
        {
            LoudnessManage.Instance.MakeLoud(other.transform, loudness);
        }
    }
}
