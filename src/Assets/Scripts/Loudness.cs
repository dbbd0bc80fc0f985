/*
 * Grows and fades a sound-wave sprite each frame, then destroys it. It is destroyed after 1.2
 * seconds while the game is not passed, or after twice loudnessTime once it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loudness : MonoBehaviour
{
    ParticleSystem _particleSystem;
    GameObject[] EnemyCols;
    public float loudnessTime;
    float colorChange = 0.08f;
    float _time;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void GetParticleTrigger()
    {
        if (GetComponentInParent<Enemy>() == null)
        {
            EnemyCols = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = 0; i < EnemyCols.Length; i++)
            {
                _particleSystem.collision.SetPlane(i, EnemyCols[i].GetComponent<Transform>());
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        LoudnessChangeRange();
    }

    void LoudnessChangeRange()
    {
        _time += Time.deltaTime;
        // Growth compounds each frame: with loudnessTime = 2 at 60 fps, the scale is multiplied by
        // about 1.033 per frame.
        transform.localScale = transform.localScale * (1.0f + Time.deltaTime * 1.0f * loudnessTime);
        // Fading starts only after 0.5 seconds and also compounds; at _time = 1.0 alpha is
        // multiplied by 1 - 0.5 × 0.08 = 0.96 that frame.
        GetComponent<SpriteRenderer>().color = GetComponent<SpriteRenderer>().color * new Vector4(1, 1, 1, 1 - Mathf.Max(_time - 0.5f, 0) * colorChange);
        if (GetComponent<Image>() != null)
            GetComponent<Image>().color = GetComponent<Image>().color * new Vector4(1, 1, 1, 1 - Mathf.Max(_time - 0.5f, 0) * colorChange);
        if (!GameManage.Instance.isGamePassed)
        {
            if (_time >= 1.2f)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (_time >= loudnessTime * 2)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
