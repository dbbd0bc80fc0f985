/*
 * When the player enters its trigger, calls GameManage.Gamepass.
 */
using UnityEngine;

public class GamePassItem : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GameManage.Instance.Gamepass();
        }
    }
}
