/*
 * Spawns noise rings by copying the inactive loudness template, placing the copy and setting its
 * loudnessTime before activating it, so its scripts wake with that value already set.
 */
using UnityEngine;

public class LoudnessManage : MonoBehaviour
{
    public static LoudnessManage Instance;
    public GameObject loudness;//声音圈预制体

    void Awake()
    {
        Instance = this;
    }

    public void MakeLoud(Transform _transform, float _loudness)
    {
        GameObject _loud = Instantiate(loudness, transform);
        _loud.transform.position = _transform.position;
        _loud.GetComponent<Loudness>().loudnessTime = _loudness;
        _loud.SetActive(true);
    }
}
