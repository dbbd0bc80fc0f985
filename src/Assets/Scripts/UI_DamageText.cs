/*
 * Pops up a damage number: the hidden template is cloned under the canvas one unit above this
 * object, shown, and destroyed one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_DamageText : MonoBehaviour
{
    public GameObject damageText;//伤害数字预制体

    public void InsDamageText(int damage)
    {
        GameObject _text = Instantiate(damageText, GameObject.FindGameObjectWithTag("Canvas").transform);
        _text.transform.position = transform.position + new Vector3(0, 1, 0);
        _text.GetComponent<Text>().text = damage.ToString();
        _text.SetActive(true);
        Destroy(_text, 1);
    }
}
