/*
 * Holds the gun list, each gun an id, a name and an ammo count, reachable through the static
 * Instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunManage : MonoBehaviour
{
    public static GunManage Instance;
    public List<Gun> guns;

    void Awake()
    {
        Instance = this;
    }
}

[System.Serializable]
public class Gun
{
    public int gunId;
    public string gunName;
    public int gunZidanNum;//子弹数
}
