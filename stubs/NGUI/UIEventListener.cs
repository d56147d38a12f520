// Stand-in for NGUI's UIEventListener: the game wires button clicks and presses through it.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    // Host side: what a tap on the widget would do in NGUI.
    public void Click()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    // Host side: finger down (true) or up (false) on the widget.
    public void Press(bool pressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, pressed);
        }
    }
}
