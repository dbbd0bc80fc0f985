/*
 * Starts every test on a fresh level 0 after one frame. The helpers look objects up anew on each
 * call, and tests run one at a time because Level drives shared static state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh level 0 after its first frame.
public abstract class GameTest
{
    protected GameTest()
    {
        Level.Load(0);
        Level.Frame();
    }

    protected static string Text(string name) => Level.Find(name).GetComponent<Text>().text;
    protected static Enemy Enemy => Object.FindObjectOfType<Enemy>();
    protected static GameObject[] Rings => GameObject.FindGameObjectsWithTag("Loundness");
    protected static string State => Enemy.FSM.CurrentStateName;
}
