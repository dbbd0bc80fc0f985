/*
 * Scene singleton that carries the player's keys; static AddKey needs Awake to have set Instance
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance;
    public bool CanAutoToEnemy;
    public List<Key> playerKeys = new List<Key>();

    void Awake()
    {
        Instance = this;
    }

    public static void AddKey(Key key)
    {
        Instance.playerKeys.Add(key);
    }
}
