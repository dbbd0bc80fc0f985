/*
 * A named-state machine. ChangeState runs the old state's OnExit, then the new one's OnEnter, and
 * records its name, while Update forwards to the current state. Awake disables the component so
 * the engine does not call Update itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class System_FSM : MonoBehaviour
{
    Dictionary<string, System_IState> states = new Dictionary<string, System_IState>();
    System_IState currentState;
    public string CurrentStateName;

    void Awake()
    {
        enabled = false;//由Enemy.Update每帧驱动
    }

    public void AddState(System_IState state)
    {
        states[state.GetState()] = state;
    }

    public void ChangeState(string stateName)
    {
        if (currentState != null)
            currentState.OnExit(gameObject);
        // An unknown name throws here, after the old state has already exited.
        currentState = states[stateName];
        CurrentStateName = stateName;
        currentState.OnEnter(gameObject);
    }

    public void Update()
    {
        if (currentState != null)
            currentState.OnUpdate(gameObject);
    }
}
