/*
 * Chase state. On entry the enemy makes a sound and switches to speedUp, then for two seconds it
 * only turns toward TargetPos before moving. While chasing it emits loudness every two seconds and
 * keeps rolling for sounds with a threshold of zero. It returns to EnemyRangeTarget five seconds
 * after coming within 0.5 units of the target, or ten seconds after entry, whichever comes first.
 * OnExit restores speedOri and clears the entry timers.
 */
using UnityEngine;

public class EnemyGoingToTarget : System_IState
{
    /// <summary>
    /// Each enemy adds its own instance of this state, so these timers are kept per enemy.
    /// </summary>
    float _time;
    float _timeUpGoing;
    float _timeUpOuting;
    float _timeArrivalWait;
    bool arrived;
    public void OnEnter(GameObject _gameObject)
    {
        Enemy enemy = _gameObject.GetComponent<Enemy>();
        enemy.MakeAudio();
        enemy.speed = enemy.speedUp;
    }

    public void OnUpdate(GameObject _gameObject)
    {
        Enemy enemy = _gameObject.GetComponent<Enemy>();
        enemy.IsMakeAudio(3, 0);
        _time += Time.deltaTime;
        _timeUpGoing += Time.deltaTime;
        _timeUpOuting += Time.deltaTime;
        if (_time >= 2)
        {
            _time = 0;
            LoudnessManage.Instance.MakeLoud(enemy.transform, enemy.loudness);
        }
        if (Vector3.Distance(enemy.transform.position, enemy.TargetPos) <= 0.5f && !arrived)
        {
            arrived = true;
        }
        if (arrived)
        {
            _timeArrivalWait += Time.deltaTime;
            GameManage.Instance.ChangeEulerAnglesSmooth(enemy.gameObject, enemy.transform.position, enemy.TargetPos);
            if (_timeArrivalWait >= 5)
            {
                _timeArrivalWait = 0;
                arrived = false;
                enemy.FSM.ChangeState("EnemyRangeTarget");
            }
        }
        if (_timeUpOuting >= 10)
        {
            _timeUpOuting = 0;
            enemy.FSM.ChangeState("EnemyRangeTarget");
        }
        if (_timeUpGoing >= 2 && !arrived)
            enemy.MoveToTarget();
        else
            GameManage.Instance.ChangeEulerAnglesSmooth(enemy.gameObject, enemy.transform.position, enemy.TargetPos);
    }

    public void OnExit(GameObject _gameObject)
    {
        Enemy enemy = _gameObject.GetComponent<Enemy>();
        enemy.speed = enemy.speedOri;
        _timeUpGoing = 0;
        _timeUpOuting = 0;
    }

    public string GetState()
    {
        return "EnemyGoingToTarget";
    }
}
