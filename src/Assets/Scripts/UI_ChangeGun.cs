/*
 * Finds the gun with the given id in GunManage's list and writes "name:count" into each
 * UI_ChangeGun text with that id under the Canvas-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ChangeGun : MonoBehaviour
{
    public int gunId;

    public static void ChangeZidanNumText(int gunId)
    {
        Gun gun = GunManage.Instance.guns.Find(g => g.gunId == gunId);
        foreach (UI_ChangeGun ui in GameObject.FindGameObjectWithTag("Canvas").GetComponentsInChildren<UI_ChangeGun>())
        {
            if (ui.gunId == gunId)
                ui.GetComponent<Text>().text = gun.gunName + ":" + gun.gunZidanNum.ToString();
        }
    }
}
