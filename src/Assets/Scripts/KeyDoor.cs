/*
 * Locked door tied to one Key. Start puts that key's sprite on the Show_key child. When the player
 * enters holding the key, OpenDoor removes it from the player's keys and starts both door
 * animators, and the collider is disabled so the door cannot trigger again. Without the key, a
 * message names the key needed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class KeyDoor : MonoBehaviour
{
    public Key key;
    Animator left;
    Animator right;
    bool opening;
    GameObject _show_key;
    // Start is called before the first frame update
    void Start()
    {
        left = transform.Find("Scene_KeyDoor_left").GetComponent<Animator>();
        right = transform.Find("Scene_KeyDoor_right").GetComponent<Animator>();
        _show_key = transform.Find("Show_key").gameObject;
        // Relies on key.keySprite having been set in Key.Awake.
        _show_key.transform.Find("key").GetComponent<SpriteRenderer>().sprite = key.keySprite;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (Player.Instance.playerKeys.Contains(key))
            {
                OpenDoor();
                opening = true;
                GetComponent<Collider2D>().enabled = false;
            }
            else if (!opening)
            {
                GameManage.Instance.SendMessageToCanvas("需要" + key.keyName);
            }
        }
    }

    private void OpenDoor()
    {
        Player.Instance.playerKeys.Remove(key);
        GameManage.Instance.SendMessageToCanvas("插入" + key.keyName + "钥匙卡");
        left.SetBool("Open", true);
        right.SetBool("Open", true);
    }

    private void ShowUI_key()
    {
        _show_key.SetActive(true);
    }

}
