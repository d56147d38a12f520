// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel) and UIRoot. There is no renderer:
// a label whose text changes while it is active prints "[path/of/label] text", which is the game's screen.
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
            if (gameObject.activeInHierarchy)
            {
                Console.Out.WriteLine("[" + EngineHost.PathOf(transform) + "] " + value);
            }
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
