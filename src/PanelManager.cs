/*
 * Keeps at most one panel open. Switching closes the current panel before opening the new one,
 * asking for the open panel again does nothing, and null just closes it. Enabling or disabling the
 * manager opens or closes the remembered panel along with it.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    public Panel ActivePanel;

    public void ActivatePanel(Panel panel)
    {
        if (ActivePanel == panel)
        {
            return;
        }

        if (null != ActivePanel)
        {
            ActivePanel.Close();
        }
        ActivePanel = panel;
        if (null != ActivePanel)
        {
            ActivePanel.Open();
        }
    }

    private void OnEnable()
    {
        if (null != ActivePanel)
        {
            ActivePanel.Open();
        }
    }

    private void OnDisable()
    {
        if (null != ActivePanel)
        {
            ActivePanel.Close();
        }
    }
}
