using UnityEngine;
using UnityEngine.UI;

public class GamePass : MonoBehaviour
{
    Text text;
    public GameObject _gameObject;
    float _time;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponentInChildren<Text>();
        GameManage.Instance.isGamePassed = true;
    }

    // Update is called once per frame
    void Update()
    {
        Time.timeScale = 0;
        _time += Time.unscaledDeltaTime;
        if (_time <= 45)
            text.GetComponent<RectTransform>().localPosition = text.GetComponent<RectTransform>().localPosition + new Vector3(0, 0.3f, 0);
        else
            _gameObject.SetActive(true);
    }
}
