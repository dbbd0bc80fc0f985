/*
 * Keeps this object and its child named Light on the player every frame, with the light placed
 * offset units along the player's up direction. It also counts scaled time, which the
 * radius-shrinking step checks against time.
 */
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;

public class LightRange : MonoBehaviour
{
    public float time = 10;
    float _Time;
    public float offset = 3;
    public Vector3 _position;
    [HideInInspector]
    public Vector3 position
    {
        get
        {
            return _position;
        }
    }
    Light2D _light2D;
    // Start is called before the first frame update
    void Start()
    {
        _light2D = GetComponentInChildren<Light2D>();
    }

    // Update is called once per frame
    void Update()
    {
        ChangeThisPosition();
        _Time += Time.deltaTime;
    }

    void ChangeThisPosition()
    {
        _position = Player.Instance.transform.position;
        transform.position = _position;
        transform.Find("Light").position = _position + Player.Instance.transform.up * offset;
    }
    void ChangeLight()
    {
        // Both radii drop by one unit per second of scaled time while this holds, so with time =
        // 10 they shrink by about 10 in total.
        if (_Time <= time)
        {
            _light2D.pointLightInnerRadius -= Time.deltaTime;
            _light2D.pointLightOuterRadius -= Time.deltaTime;
        }
    }
}
