/*
 * One FSM state, registered under GetState's name and given the owning object on enter, on each
 * update and on exit.
 */
using UnityEngine;

public interface System_IState
{
    void OnEnter(GameObject _gameObject);
    void OnUpdate(GameObject _gameObject);
    void OnExit(GameObject _gameObject);
    string GetState();
}
