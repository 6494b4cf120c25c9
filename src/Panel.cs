/*
 * Shows or hides its own GameObject, then raises OnOpen or OnClose, so listeners run after the
 * change of visibility.
 */
using UnityEngine;
using UnityEngine.Events;


public class Panel : MonoBehaviour
{
    public UnityEvent OnOpen;
    public UnityEvent OnClose;

    public void Open()
    {
        gameObject.SetActive(true);
        if (null != OnOpen)
        {
            OnOpen.Invoke();
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (null != OnClose)
        {
            OnClose.Invoke();
        }
    }
}
