/*
 * Reads one command a line from standard input: a verb, then an object name, plus a method name
 * for click. After each line it runs one Level.Frame and prints each active canvas Text whose
 * non-empty value differs from what it last showed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The start: plays one action a line on level 0, each followed by a frame, and prints the canvas texts that changed.
public static class Program
{
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static void Main()
    {
        Level.Load(0);
        // The loop starts with an empty line, so its first pass only runs a frame, waking the
        // built objects before any command is read.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            // Two spaces of padding keep words[1] and words[2] in range for short lines; words
            // must be single-spaced, or an empty word shifts them.
            string[] words = (line.Trim() + "  ").Split(' ');
            GameObject target = Level.Find(words[1]);
            if (target == null && words[1] != "" && words[0] != "wait")
                Console.WriteLine("找不到 " + words[1]);
            else if (words[0] == "touch")
                Level.Walk(target);
            else if (words[0] == "leave")
                Level.Touch(Player.Instance.gameObject, target, "OnTriggerExit2D");
            else if (words[0] == "shoot")
                Level.Shoot(target);
            else if (words[0] == "click")
                target.SendMessage(words[2]);
            else if (words[0] == "wait")
                Level.Wait(float.Parse(words[1]));
            else if (words[0] == "look")
                Console.WriteLine(target.name + " " + target.transform.position + (target.activeInHierarchy ? " 显示 " : " 隐藏 ") + target.GetComponent<Enemy>()?.FSM.CurrentStateName);
            Level.Frame();
            foreach (Text text in GameObject.FindGameObjectWithTag("Canvas").GetComponentsInChildren<Text>())
            {
                if (text.text != "" && shown.GetValueOrDefault(text) != text.text)
                    Console.WriteLine(text.gameObject.name + ": " + text.text);
                shown[text] = text.text;
            }
        }
    }
}
