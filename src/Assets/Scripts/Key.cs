/*
 * Keycard the player collects by touch. Player.AddKey stores it, and the object is then destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
public class Key : MonoBehaviour
{
    bool getKey =true;
    public string keyName;
    [HideInInspector]
    public Sprite keySprite;
    /// <summary>
    /// Caching the sprite in Awake makes it available to KeyDoor.Start, which reads keySprite.
    /// </summary>
    private void Awake()
    {
        keySprite = GetComponent<SpriteRenderer>().sprite;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player")&&getKey)
        {
            Player.AddKey(this);
            getKey = false;
            Destroy(this.gameObject);
        }
    }
}
