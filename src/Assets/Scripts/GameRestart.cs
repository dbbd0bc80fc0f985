/*
 * Button handler that forwards to GameManage.RestartGame.
 */
using UnityEngine;

public class GameRestart : MonoBehaviour
{
    public void ReStart()
    {
        GameManage.Instance.RestartGame();
    }
}
