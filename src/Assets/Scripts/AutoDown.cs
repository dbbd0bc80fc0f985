/*
 * Toggle button for the player's auto-aim. It flips Player.Instance.CanAutoToEnemy, writes the new
 * state as ON or OFF on the child label, and posts a canvas message.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoDown : MonoBehaviour
{
    public void SwitchAuto()
    {
        if(Player.Instance.CanAutoToEnemy)
        {
            Player.Instance.CanAutoToEnemy = false;
            this.gameObject.GetComponentInChildren<Text>().text = "OFF";
            GameManage.Instance.SendMessageToCanvas("自动瞄准OFF");
        }
        else
        {
            Player.Instance.CanAutoToEnemy = true;
            this.gameObject.GetComponentInChildren<Text>().text = "ON";
            GameManage.Instance.SendMessageToCanvas("自动瞄准ON");
        }
    }
}
