/*
 * Door that opens while the player is inside its trigger and closes when the player leaves. It
 * drives two child animators and sets Open and Close to opposite values, so each animator has one
 * state to move toward.
 */
using UnityEngine;

public class AutoDoor : MonoBehaviour
{
    Animator left;
    Animator right;
    // Start is called before the first frame update
    void Start()
    {
        // Both child names must exist, or Find returns null and this line throws.
        left = transform.Find("Scene_AutoDoor_left").GetComponent<Animator>();
        right = transform.Find("Scene_AutoDoor_right").GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            left.SetBool("Open", true);
            right.SetBool("Open", true);
            left.SetBool("Close", false);
            right.SetBool("Close", false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            left.SetBool("Open", false);
            right.SetBool("Open", false);
            left.SetBool("Close", true);
            right.SetBool("Close", true);
        }
    }
}
