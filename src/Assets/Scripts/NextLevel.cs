/*
 * Level exit trigger that also moves the GameManage object at level start. Start snaps that object
 * to the player, 10 units back on z. OutShow pans it to this exit, waits 1.5 seconds in playAdim,
 * then pans back to the player and sets gamePlaying. Entering the trigger shows the Canvas
 * gamepass screen on the last level and otherwise loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class NextLevel : MonoBehaviour
{
    bool updateGo;
    bool updateGo2;
    GameManage gameManage;
    Player player;
    Vector3 yVelocity;
    void Start()
    {
        gameManage = GameManage.Instance;
        player = Player.Instance;
        gameManage.transform.position = player.transform.position - new Vector3(0, 0, 10);
    }

    // Update is called once per frame
    void Update()
    {
        // Unless the saved flag is 1, gamePlaying is turned on whenever GameManage.outingGo is
        // set.
        if (PlayerPrefs.GetInt("ThisLevelHasGameOverd", 0) != 1)
        {
            if (gameManage.outingGo)
            {
                gameManage.gamePlaying = true;
            }
        }
    }

    void OutShow()
    {
        if (!updateGo)
        {
            gameManage.transform.position = Vector3.SmoothDamp(gameManage.transform.position, transform.position - new Vector3(0, 0, 10), ref yVelocity, 1.5f);
            // The 11-unit check includes the 10-unit z offset, so the pan stops once within about
            // 4.6 units in the plane (sqrt(121 - 100)).
            if (Vector3.Distance(gameManage.transform.position, transform.position) <= 11)
            {
                StartCoroutine("playAdim");
                updateGo = true;
            }
        }
        if (updateGo2)
        {
            // The same yVelocity carries over from the first pan into this one.
            gameManage.transform.position = Vector3.SmoothDamp(gameManage.transform.position, Player.Instance.transform.position - new Vector3(0, 0, 10), ref yVelocity, 1);
            if (Vector3.Distance(gameManage.transform.position, player.transform.position) <= 11)
            {

                updateGo2 = false;
                gameManage.gamePlaying = true;
            }
        }
    }
    IEnumerator playAdim()
    {
        yield return new WaitForSeconds(1.5f);
        updateGo = true;
        updateGo2 = true;
        if (gameManage.FirstLevel)
        {
            gameManage.SendMessageToCanvas("我得离开这儿");
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (GameManage.Instance.LastLevel) //如果是最后一个关卡，通关屏幕
            {
                GameObject.FindGameObjectWithTag("Canvas").transform.Find("gamepass").gameObject.SetActive(true);
            }
            else
            {
                GameManage.Instance.NextScene();
            }
        }
    }
}
