/*
 * Bullet that damages the first Enemy it touches. It is destroyed on hitting an enemy, wall or
 * glass, or once its timer passes disAppearTime.
 */
using UnityEngine;

public class GunZidan : MonoBehaviour
{
    public int damage;//伤害
    public float disAppearTime;//存在时间
    float _time;
    void Start()
    {
        // Start overrides any inspector value, so every bullet gets a limit of five.
        disAppearTime = 5;
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            other.GetComponent<Enemy>().CauseDamage(damage);
            Destroy(this.gameObject);
        }
        else if (other.CompareTag("Wall") || other.CompareTag("Glass"))
        {
            Destroy(this.gameObject);
        }
    }

    private void Update()
    {
        _time += Time.fixedDeltaTime;
        if (_time >= disAppearTime)
        {
            Destroy(this.gameObject);
        }
    }
}
