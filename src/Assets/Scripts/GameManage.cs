/*
 * Scene-wide singleton holding the level flags and the actions other code calls: writing the
 * canvas "message" Text, showing the gamepass panel, and loading the next scene or scene 0. Each
 * canvas action looks the canvas up by tag again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManage : MonoBehaviour
{
    public static GameManage Instance;
    public string LevelName;
    public bool FirstLevel;
    public bool LastLevel;
    public bool isGamePassed;
    public bool gamePlaying;
    public bool outingGo;

    void Awake()
    {
        Instance = this;
    }

    public void SendMessageToCanvas(string message)
    {
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("message").GetComponent<Text>().text = message;
    }

    /// <summary>
    /// Moves the up vector at most deltaTime × 5 toward the from→to direction, e.g. 0.1 per 0.02 s
    /// frame.
    /// </summary>
    public void ChangeEulerAnglesSmooth(GameObject _gameObject, Vector3 from, Vector3 to)//朝向目标平滑转动
    {
        _gameObject.transform.up = Vector3.MoveTowards(_gameObject.transform.up, (to - from).normalized, Time.deltaTime * 5);
    }

    public void Gamepass()
    {
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("gamepass").gameObject.SetActive(true);
    }

    public void NextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void RestartGame()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
