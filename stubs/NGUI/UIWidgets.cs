// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel) and UIRoot. There is no renderer:
// a label prints "[path/of/label] text" when it comes on screen and when its text changes there: the game's screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UISprite : UIWidget
{
    public float fillAmount = 1f;
    public string spriteName;
}

public class UILabel : UIWidget
{
    private string _text;
    private bool _shown;

    public string text
    {
        get { return _text; }
        set
        {
            if (value == _text)
            {
                return;
            }
            _text = value;
            if (_shown && gameObject.activeInHierarchy)
            {
                Print();
            }
        }
    }

    // A label prints its text when it comes on screen, and each new text while it is there.
    private void OnEnable()
    {
        _shown = true;
        Print();
    }

    private void Print()
    {
        if (!string.IsNullOrEmpty(_text))
        {
            Console.Out.WriteLine("[" + EngineHost.PathOf(transform) + "] " + _text);
        }
    }
}

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    private void Awake()
    {
        Register();
    }

    private void OnEnable()
    {
        Register();
    }

    private void OnDestroy()
    {
        list.Remove(this);
    }

    private void Register()
    {
        if (!list.Contains(this))
        {
            list.Add(this);
        }
    }
}
