/*
 * Opens and closes the garage UI panels. Opening a part panel stores that part's key in the static
 * PartInfo and closes the colour picker. Closing a part panel clears PartInfo. The colour panel
 * toggle swaps the picker with the left/right panel, and the car material goes back to the stored
 * colour whenever the picker closes.
 */
using UnityEngine;
using uGUIColorPicker;
using UnityEngine.UI;

public class ButtonsController : MonoBehaviour
{
    public GameObject GarageMainButtons;
    public GameObject FrontBumberPanel;
    public GameObject RearBumberPanel;
    public GameObject SideBumberPanel;
    public GameObject SpoilerPanel;
    public GameObject RoofPanel;
    public GameObject MaskPanel;
    public GameObject WheelPanel;
    public GameObject MainMenuPanel;
    public GameObject ColorPanel;
    public GameObject LeftRightPanel;

    /// <summary>
    /// Static, so other scripts share it, for example ParcaIsimKaydet; every part panel Close
    /// method sets it back to empty.
    /// </summary>
    public static string PartInfo = string.Empty;

    #region CloseOpenMainButtons
    public void UI_EVENT_GarageMainButtonsOpen()
    {
        GarageMainButtons.SetActive(true);
    }
    public void UI_EVENT_GarageMainButtonsClose()
    {
        GarageMainButtons.SetActive(false);
    }
    #endregion

    #region CloseOpenCarPanels

    public void UI_EVENT_FrontBumberPanelOpen()
    {
        FrontBumberPanel.SetActive(true);

        PartInfo = "FrontBumber";

        UI_EVENT_ColorPanelClose();
       
    }
    public void UI_EVENT_FrontBumberPanelClose()
    {
        FrontBumberPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_RearBumberPanelOpen()
    {
        RearBumberPanel.SetActive(true);

        PartInfo = "RearBumber";
        UI_EVENT_ColorPanelClose();
    }
   
    public void UI_EVENT_RearBumberPanelClose()
    {
        RearBumberPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_SideBumberPanelOpen()
    {
        SideBumberPanel.SetActive(true);
        PartInfo = "SideBumber";
        UI_EVENT_ColorPanelClose();
    }
    public void UI_EVENT_SideBumberPanelClose()
    {
        SideBumberPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_SpoilerPanelOpen()
    {
        SpoilerPanel.SetActive(true);
        PartInfo = "Spolier";
        UI_EVENT_ColorPanelClose();
    }
    public void UI_EVENT_SpoilerPanelClose()
    {
        SpoilerPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_RoofPanelOpen()
    {
        RoofPanel.SetActive(true);
        PartInfo = "Roof";
        UI_EVENT_ColorPanelClose();
    }
    public void UI_EVENT_RoofPanelClose()
    {
        RoofPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_MaskPanelOpen()
    {
        MaskPanel.SetActive(true);
        PartInfo = "Mask";
        UI_EVENT_ColorPanelClose();
    }
    public void UI_EVENT_MaskPanelClose()
    {
        MaskPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_WheelPanelOpen()
    {
        WheelPanel.SetActive(true);
        PartInfo = "Wheel";
        UI_EVENT_ColorPanelClose();
    }
    public void UI_EVENT_WheelPanelClose()
    {
        WheelPanel.SetActive(false);
        PartInfo = string.Empty;
    }

    public void UI_EVENT_MainMenuPanelClose()
    {
        MainMenuPanel.SetActive(false);
    }
    public void UI_EVENT_MainMenuPanelOpen()
    {
        MainMenuPanel.SetActive(true);
    }
    #endregion

    #region CloseOpenColorPanelandodds

    /// <summary>
    /// True while the colour panel is visible. After each toggle, ColorPanel is active when this is
    /// true and LeftRightPanel is active when it is false.
    /// </summary>
    public bool durum;

    public void UI_EVENT_ColorPanelOpenClose()
    {
        
        // The panels are switched using the value from before the flip below, so true hides the
        // picker and false shows it.
        ColorPanel.gameObject.SetActive(!durum);
        LeftRightPanel.gameObject.SetActive(durum);

        durum = !durum;

        // When the picker opens, it starts at the car material's current colour. When it closes,
        // LastColorLoad resets the material to the stored colour.
        if (durum)
        {
            ColorPicker p = ColorPanel.GetComponentInChildren<ColorPicker>();
            CarSelect carselect = FindObjectOfType<CarSelect>();
            // Needs a CarSelect somewhere in the scene; FindObjectOfType searches for it on every
            // call.
            p.SetColor(carselect.ActiveCarModified.ColorMaterial.color);
        }else
        {
            LastColorLoad();
        }
    }

    public void UI_EVENT_ColorPanelClose()
    {
        if (durum)
        {
            ColorPanel.gameObject.SetActive(false);
            LeftRightPanel.gameObject.SetActive(true);
            durum = !durum;
        }
        // Runs even if the picker was already closed, so opening any part panel also resets the
        // material colour.
        LastColorLoad();
    }

  
    public void LastColorLoad()
    {
        CarSelect carselect = FindObjectOfType<CarSelect>();
        // The stored colour is a uint turned into a colour, so edits made in the picker that were
        // not written back to CarColor are lost.
        carselect.ActiveCarModified.ColorMaterial.color = ColorPicker.UIntToColor32(carselect.ActiveCarStorage.CarColor);
    }

    #endregion

}
