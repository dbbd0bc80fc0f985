/*
 * Enemy with hit points that wanders near a home point and chases loud sounds. Start registers two
 * states on the System_FSM and begins wandering. Each Update first checks for death, then runs the
 * current state, which calls back into MoveToTarget and IsMakeAudio. Touching a Loundness trigger
 * retargets the enemy and switches it to the chase state. Its own sounds also call
 * LoudnessManage.MakeLoud, and onLoud freezes wandering movement until the clip ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Enemy : MonoBehaviour
{
    public List<AudioClip> audioClips;
    public int hp = 3;
    [HideInInspector]
    public float speed;
    public float speedOri;
    public float speedUp;
    public float timeSet = 10;
    public float range = 10;
    public float loudness = 1;
    public float soundValue = 8;
    public Vector3 TargetPos;
    [HideInInspector]
    public Vector3 TargetPosOri;

    float _time;
    [HideInInspector]
    public System_FSM FSM;
    [HideInInspector]
    public float _clipLenth;
    bool onLoud;
    float _timeOnTri;
    // Start is called before the first frame update
    void Start()
    {
        // The Target child's starting world position becomes both the current target and the home
        // point that wandering stays within range of.
        TargetPos = transform.Find("Target").position;
        // Random head start of 0 to 2.99 seconds, so enemies do not make their sounds in step.
        _time = Random.Range(0, 300) * 0.01f;
        FSM = GetComponent<System_FSM>();
        FSM.AddState(new EnemyGoingToTarget());
        FSM.AddState(new EnemyRangeTarget());
        // States must be added before ChangeState can select one by name.
        FSM.ChangeState("EnemyRangeTarget");
        speed = speedOri;
        TargetPosOri = TargetPos;
    }

    void OnDrawGizmos()//可视化，便于编辑
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(TargetPosOri, new Vector3(range * 2, range * 2, 0));
    }

    // Update is called once per frame
    void Update()
    {
        DeadJudge();
        FSM.Update();
    }
    public void CauseDamage(int damage)
    {
        StartCoroutine("ChangeColor", GetComponent<SpriteRenderer>().color);
        GetComponent<UI_DamageText>().InsDamageText(damage);
        // Death is not handled here. The next Update's DeadJudge destroys the enemy once hp is
        // zero or below.
        hp -= damage;
    }

    IEnumerator ChangeColor(Color _color)
    {
        GetComponent<SpriteRenderer>().color = Color.grey;
        yield return new WaitForSeconds(1.0f);
        GetComponent<SpriteRenderer>().color = _color;
    }

    void DeadJudge()
    {
        if (hp <= 0)
            Dead();
    }

    void Dead()
    {
        GameObject _background = GameObject.FindGameObjectWithTag("Background");
        // An enemy with a GamePassItem child drops a copy of it under the background at its own
        // position, with the collider enabled so the player can walk into it.
        GamePassItem gpi = GetComponentInChildren<GamePassItem>();
        if (gpi != null)//通关gameobject
        {
            _background = Instantiate(gpi.gameObject, _background.transform);
            _background.transform.position = this.transform.position;
            _background.transform.localScale = new Vector3(1, 1, 1);
            _background.GetComponent<Collider2D>().enabled = true;
        }
        Destroy(this.gameObject);
    }

    public void MoveToTarget()
    {
        if (FSM.CurrentStateName == "EnemyGoingToTarget")
            transform.position = Vector3.MoveTowards(transform.position, TargetPos, Time.deltaTime * 0.3f * Random.Range(1, 3) * speed);
        if (FSM.CurrentStateName == "EnemyRangeTarget" && !onLoud)
            transform.position = Vector3.MoveTowards(transform.position, TargetPos, Time.deltaTime * 0.3f * Random.Range(0, 20) * 0.1f * speed);
        GameManage.Instance.ChangeEulerAnglesSmooth(gameObject, transform.position, TargetPos);
    }

    /// <summary>
    /// Example with timeSet 10: _time starts between 0 and 2.99, so the first roll comes after 7.01
    /// to 10 seconds. The int roll is 1 to 9, so soundValue 8 makes a sound on 8 or 9 (two chances
    /// in nine), and soundValue 0 makes one on every roll.
    /// </summary>
    public void IsMakeAudio(float _timeSet, float _soundValue)
    {
        _time = Time.deltaTime + _time;
        if (_time >= _timeSet && !onLoud)
        {
            _time = Random.Range(0, 300) * 0.01f;
            if (Random.Range(1, 10) >= _soundValue)
            {
                onLoud = true;
                MakeAudio();
            }
        }
    }

    public void MakeAudio()
    {
        AudioClip clip = audioClips[Random.Range(0, audioClips.Count)];
        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.Play();
        _clipLenth = clip.length;
        LoudnessManage.Instance.MakeLoud(transform, loudness);
        StartCoroutine(WaitForAudio());
    }
    IEnumerator WaitForAudio()
    {
        yield return new WaitForSeconds(_clipLenth);
        onLoud = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Loundness"))
        {
            TargetPos = other.transform.position;
            if (FSM.CurrentStateName != "EnemyGoingToTarget")
            {
                FSM.ChangeState("EnemyGoingToTarget");
            }
        }
    }
}
