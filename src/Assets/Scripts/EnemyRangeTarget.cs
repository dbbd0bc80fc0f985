/*
 * Wander state. Each frame it rolls for a sound using the enemy's timeSet and soundValue. Every
 * five seconds it picks a new target up to range away on each axis from TargetPosOri and moves the
 * Target child there. It then steps toward that target.
 */
using UnityEngine;
public class EnemyRangeTarget : System_IState
{
    float _time;
    public void OnEnter(GameObject _gameObject)
    {

    }

    public void OnUpdate(GameObject _gameObject)
    {
        _time += Time.deltaTime;
        Enemy enemy = _gameObject.GetComponent<Enemy>();
        enemy.IsMakeAudio(enemy.timeSet, enemy.soundValue);

        if (_time >= 5)
        {
            _time = 0;
            enemy.TargetPos = enemy.TargetPosOri + new Vector3(Random.Range(-enemy.range, enemy.range), Random.Range(-enemy.range, enemy.range), 0);
            enemy.transform.Find("Target").position = enemy.TargetPos;
        }
        enemy.MoveToTarget();
    }

    public void OnExit(GameObject _gameObject)
    {

    }

    public string GetState()
    {
        return "EnemyRangeTarget";
    }
}
