/*
 * Sets a no-money message and enables the PanelManager's object, whose OnEnable then opens its
 * remembered panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowErrorMessage : MonoBehaviour
{
    public PanelManager _PanelManager;
    public Text _Text;

    public void NoMoney()
    {
        _Text.text = "Paran yok";
        _PanelManager.gameObject.SetActive(true);
    }
}
