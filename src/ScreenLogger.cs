/*
 * Keeps a capped list of colored text lines on a lazily created singleton that persists across
 * scenes, and draws them each frame with the immediate-mode GUI. Calls to the methods marked
 * Conditional("_LOG") are compiled out unless the _LOG symbol is defined.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public class ScreenLogger : MonoBehaviour {

    /// <summary>
    /// _Log drops the oldest line once the count reaches this value, so at most 10 lines are kept.
    /// </summary>
    public static int MAX_TEXT_COUNT        = 10;
    public static int MAX_ROW_REMOVE_INTERVAL = 3;

    //--------------------------------------------
    // Sigleton
    //--------------------------------------------
    private static ScreenLogger m_instance;
    public static ScreenLogger instance
    {
        get
        {
            if(m_instance == null)
            {
                // The first access creates a GameObject that survives scene loads, so the list
                // lives across scenes.
                var obj = new GameObject("ScreenLogger");
                DontDestroyOnLoad(obj);

                m_instance = obj.AddComponent<ScreenLogger>();                                  
            }

            return m_instance;
        }
    }    


    private List<TextNode> m_logs    = new List<TextNode>();



    [Conditional("_LOG")]
    public static void Log(string text)
    {
    }    
    [Conditional("_LOG")]
    public static void LogError(string text)
    {
    }    
    [Conditional("_LOG")]
    public static void LogWarnning(string text)
    {
    }     

    [Conditional("_LOG")]
    private static void _Log(string _text, Color _color)
    {
        if(instance.m_logs.Count >= MAX_TEXT_COUNT)
            instance.m_logs.RemoveAt(0);

        UnityEngine.Debug.Log("SCREEN LOG : " + _text);

        instance.m_logs.Add( new TextNode(){text=_text, color = _color});
    }


    [Conditional("_LOG")]
    private void Awake()
    {
        m_logs.Clear();
    }

    [Conditional("_LOG")]
    void OnGUI()
    {
        GUILayout.BeginVertical();
        foreach (TextNode node in m_logs)
        {
            // Each label is drawn 600 by 30 pixels at font size 25, tinted by its node's color.
            // GUI.color is left at the last node's color.
            GUI.skin.label.fontSize = 25;
            GUI.color = node.color;
            GUILayout.Label(node.text, GUILayout.Width(600), GUILayout.Height(30));
        }
        GUILayout.EndVertical();
    }


    //--------------------------------------------
    // Nested Classes
    //--------------------------------------------
    public class TextNode
    {
        public string text;
        public Color color;
    }
}
