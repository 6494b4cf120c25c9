/*
 * Points the minimap at a Transform and also accepts a GameObject or component. All overloads
 * funnel into the Transform one, and null clears the target.
 */
using UnityEngine;
using LordeTra.Unity.MinimapSystem;

public class MinimapTargetSetter : MonoBehaviour
{
    public MinimapUI _MinimapUI;
    public void SetTarget(Transform transform)
    {
        // Without a minimap UI the call is ignored.
        if (null == _MinimapUI)
        {
            return;
        }

        _MinimapUI.Target = transform;
    }

    public void SetTarget(GameObject gameObject)
    {
        if (null != gameObject)
        {
            SetTarget(gameObject.transform);
        }
        else
        {
            // The cast selects the Transform overload; a bare null would be ambiguous between the
            // Transform and GameObject overloads.
            SetTarget((Transform)null);
        }
    }

    public void SetTarget(Component component)
    {
        if (null != component)
        {
            SetTarget(component.transform);
        }
        else
        {
            SetTarget((Transform)null);
        }
    }
}
