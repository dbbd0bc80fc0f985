using UnityEngine;
using UnityEngine.UI;
public class Setting : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Text>().text = GameManage.Instance.LevelName;
    }
}
