/*
 * Breakable glass. The first bullet tagged Zidan plays its sound, hides it, disables its collider,
 * and emits loudness at the bullet's position.
 */
using UnityEngine;

public class Glass : MonoBehaviour
{
    bool CanPlayAS = true;
    public float loundness;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (CanPlayAS && other.CompareTag("Zidan"))
        {
            GetComponent<AudioSource>().Play();
            CanPlayAS = false;
            GetComponent<Collider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            LoudnessManage.Instance.MakeLoud(other.transform,loundness);
        }
    }
}
