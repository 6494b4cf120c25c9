/*
 * Drives the garage scene through the host's commands, as a player pressing buttons would, and
 * checks what the scene shows, what is saved under the cars storage key, the money and the
 * captured log. Each test starts from an empty save with 10000 money and car 0 owned. The "color r
 * g b" command plays a colour pick, "mouse" gives the pointer position Drag reads, and "key" and
 * "network" commands set input and reachability. Assertions read the save again after each step,
 * so they check what persisted, not only what the scene shows.
 */
using System;
using System.Linq;
using uGUIColorPicker;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
    /// <summary>
    /// Selectors for the six part slots other than the wheel; tests append S_Wheel where the wheel
    /// must be checked too.
    /// </summary>
    private static readonly Func<CarModifiedStorage, CarItemStatus>[] SlotStatus =
    {
        car => car.F_Bumber, car => car.R_Bumber, car => car.S_Bumber, car => car.S_Spoiler, car => car.S_Roof, car => car.S_Mask
    };

    /// <summary>
    /// Pure green, the colour the "color 0 1 0" pick gives, compared directly with a car's paint
    /// material.
    /// </summary>
    private static readonly Color Green = new Color(0f, 1f, 0f);

    [Fact]
    public void G1_FirstLaunchSavesTheDefaultsAndALaterVisitShowsTheSavedCar()
    {
        // Read before any command, so this is what the first launch wrote: car 0 owned, car 1 not,
        // variant 0 of every part and wheel owned, and car 1 in its start colour packed by
        // ColorToUInt.
        CarModifiedStorageContainer defaults = Saved();
        Assert.True(defaults.StorageSet[0].CarStatus);
        Assert.False(defaults.StorageSet[1].CarStatus);
        Assert.All(defaults.StorageSet, car => Assert.All(SlotStatus.Append(slot => car.S_Wheel), slot => Assert.True(slot(car).PartStatus[0])));
        Assert.Equal(ColorPicker.ColorToUInt(Scenes.StartColors[1]), defaults.StorageSet[1].CarColor);
        Assert.Equal("10000 $", Find<MoneyControl>().MoneyText.text);

        // Money trace: 10000 less 3000 for car 1 gives 7000, then roof 1, wheel 2 and the 1000
        // colour bring it to 3400; the yellow pick after the buy is never bought, and opening the
        // menu scene reloads the garage from the save.
        Do("CarSelect.UI_EVENT_Right", "CarSelect.CarBuy", "ButtonsController.UI_EVENT_RoofPanelOpen", "CarSelect.RoofModified 1", "CarSelect.PartBuy",
            "ButtonsController.UI_EVENT_WheelPanelOpen", "CarSelect.WheelModified 2", "CarSelect.PartBuy",
            "color 0 1 0", "CarSelect.UI_EVENT_Click_BuyColor", "color 1 1 0", "MainButtons.OpenMenuScane");

        CarModified car = Find<CarSelect>().Cars[1];
        Assert.Equal(new[] { "Car1" }, ActiveCars());
        Assert.True(Shown("Car1Roof1") && !Shown("Car1Roof0"));
        Assert.Equal("Wheel2", car.WheelMaterial.mainTexture.name);
        // Green and not the unbought yellow, so the reloaded paint comes from the saved colour.
        Assert.Equal(Green, car.ColorMaterial.color);
        Assert.Equal("3400 $", Find<MoneyControl>().MoneyText.text);
    }

    [Fact]
    public void G2_BrowsingWrapsRoundShowsThePriceAndSavesOnlyAnOwnedCar()
    {
        // Left from car 0 wraps to Car2, the last car; it is not owned, so its 50000 price and the
        // buy panel show and the saved selection stays 0.
        Do("CarSelect.UI_EVENT_Left");
        Assert.Equal(new[] { "Car2" }, ActiveCars());
        Assert.Equal("50000 $", Find<CarSelect>().SelectedCarPrice.text);
        Assert.True(Shown("CarBuyPanel"));
        Assert.Equal(0, Saved().SelectedCarNumber);

        // Two steps right reach car 1, which is bought; stepping on to the unowned Car2 keeps 1 as
        // the saved selection.
        Do("CarSelect.UI_EVENT_Right", "CarSelect.UI_EVENT_Right", "CarSelect.CarBuy", "CarSelect.UI_EVENT_Right");
        Assert.Equal(1, Saved().SelectedCarNumber);
        // Right from the last car wraps to Car0, which is owned, so it is saved as selected and no
        // buy panel shows.
        Do("CarSelect.UI_EVENT_Right");
        Assert.Equal(new[] { "Car0" }, ActiveCars());
        Assert.False(Shown("CarBuyPanel"));
        Assert.Equal(0, Saved().SelectedCarNumber);
    }

    [Fact]
    public void G3_BuyingACarOwnsItSavesItAndTakesItsPrice()
    {
        // 10000 less the 3000 for car 1 leaves the 7000 checked below.
        Do("CarSelect.UI_EVENT_Right", "CarSelect.CarBuy");

        Assert.True(Saved().StorageSet[1].CarStatus);
        Assert.False(Shown("CarBuyPanel"));
        Assert.Equal("7000 $", Find<MoneyControl>().MoneyText.text);
    }

    [Fact]
    public void G4_PartPanelsNameTheirPartAndCloseTheColourPanel()
    {
        // Panels and part names are paired by index, so parts must follow the order of
        // Scenes.Slots and then the wheel; names such as "Spolier" are the ones the game writes.
        string[] panels = Scenes.Slots.Append("Wheel").ToArray();
        string[] parts = { "FrontBumber", "RearBumber", "SideBumber", "Spolier", "Roof", "Mask", "Wheel" };
        for (int i = 0; i < panels.Length; i++)
        {
            // The colour panel is opened first so each part panel can be seen to close it.
            Do("ButtonsController.UI_EVENT_ColorPanelOpenClose", "ButtonsController.UI_EVENT_" + panels[i] + "PanelOpen");
            Assert.Equal(parts[i], ButtonsController.PartInfo);
            Assert.True(Shown(panels[i] + "Panel") && !Shown("ColorPanel") && Shown("LeftRightPanel"));
            Do("ButtonsController.UI_EVENT_" + panels[i] + "PanelClose");
            Assert.Equal(string.Empty, ButtonsController.PartInfo);
            Assert.False(Shown(panels[i] + "Panel"));
        }

        // SetParcaName writes the part name straight into ButtonsController.PartInfo without
        // opening a panel.
        Do("ParcaIsimKaydet.SetParcaName Roof");
        Assert.Equal("Roof", ButtonsController.PartInfo);
        Do("ButtonsController.UI_EVENT_GarageMainButtonsClose", "ButtonsController.UI_EVENT_MainMenuPanelClose");
        Assert.False(Shown("GarageMainButtons") || Shown("MainMenuPanel"));
        Do("ButtonsController.UI_EVENT_GarageMainButtonsOpen", "ButtonsController.UI_EVENT_MainMenuPanelOpen");
        Assert.True(Shown("GarageMainButtons") && Shown("MainMenuPanel"));
    }

    [Fact]
    public void G5_APreviewShowsTheVariantAloneWithItsPriceAndOpensTheBuyPanelWhenNotOwned()
    {
        foreach (string slot in Scenes.Slots)
        {
            // Back first puts the saved parts back, so each preview is seen alone; variant 1 of
            // any slot on car 0 costs 500 and is not owned.
            Do("CarSelect.UI_EVET_Back", "CarSelect." + slot + "Modified 1");
            Assert.True(Shown("Car0" + slot + "1") && !Shown("Car0" + slot + "0"));
            Assert.Equal("500 $", Find<CarSelect>().SelectedPartPrice.text);
            Assert.True(Shown("PartBuyPanel"));
        }
        // Previews are not saved: every slot's LastPartNumber stays 0.
        Assert.All(SlotStatus, slot => Assert.Equal(0, slot(Saved().StorageSet[0]).LastPartNumber));

        // Wheels have their own prices: wheel 1 on car 0 costs 800, seen through the wheel
        // texture.
        Do("CarSelect.WheelModified 1");
        Assert.Equal("Wheel1", Find<CarSelect>().Cars[0].WheelMaterial.mainTexture.name);
        Assert.Equal("800 $", Find<CarSelect>().SelectedPartPrice.text);
    }

    [Fact]
    public void G6_BuyingAPartOwnsAndFitsItSavesItAndTakesThatCarsPrice()
    {
        // Car 1 is bought first, so the parts below are priced for car 1, not car 0.
        Do("CarSelect.UI_EVENT_Right", "CarSelect.CarBuy");
        foreach (string slot in Scenes.Slots.Append("Wheel"))
        {
            Do("ButtonsController.UI_EVENT_" + slot + "PanelOpen", "CarSelect." + slot + "Modified 1", "CarSelect.PartBuy");
            Assert.False(Shown("PartBuyPanel"));
        }

        CarModifiedStorage car = Saved().StorageSet[1];
        Assert.All(SlotStatus.Append(saved => saved.S_Wheel), slot => Assert.True(slot(car).PartStatus[1] && slot(car).LastPartNumber == 1));
        // Car 1 costs 3000, then six parts at PartPrice(1, 1) and wheel 1 at WheelPrices[1].
        Assert.Equal(10000f - 3000f - 6 * Scenes.PartPrice(1, 1) - Scenes.WheelPrices[1], MoneyControl.Money);

        // Variant 0 is owned from the start, so choosing it fits and saves it at once with no buy
        // panel.
        Do("CarSelect.MaskModified 0");
        Assert.Equal(0, Saved().StorageSet[1].S_Mask.LastPartNumber);
        Assert.False(Shown("PartBuyPanel"));
    }

    [Fact]
    public void G7_LeavingThePartMenuPutsBackTheSavedPartsAndWheels()
    {
        foreach (string slot in Scenes.Slots)
        {
            Do("CarSelect." + slot + "Modified 1");
        }
        // Nothing here is bought, so Back puts variant 0 of each slot and Wheel0 back.
        Do("CarSelect.WheelModified 2", "CarSelect.UI_EVET_Back");

        Assert.All(Scenes.Slots, slot => Assert.True(Shown("Car0" + slot + "0") && !Shown("Car0" + slot + "1")));
        Assert.Equal("Wheel0", Find<CarSelect>().Cars[0].WheelMaterial.mainTexture.name);
        Assert.False(Shown("PartBuyPanel"));
    }

    [Fact]
    public void G8_APickRepaintsTheCarAndOnlyABoughtColourStays()
    {
        // The material is kept to watch the paint across picks, a buy and panel closes.
        Material paint = Find<CarSelect>().Cars[0].ColorMaterial;
        Do("ButtonsController.UI_EVENT_ColorPanelOpenClose");
        Assert.True(Shown("ColorPanel") && !Shown("LeftRightPanel"));
        // The picker opens on car 0's start colour.
        Assert.Equal(Scenes.StartColors[0], Find<ColorPicker>().CurrentColor);

        Do("color 0 1 0");
        Assert.Equal(Green, paint.color);
        Assert.True(Shown("ColorBuy"));
        // A colour costs 1000 here, and the bought green is saved packed by ColorToUInt.
        Do("CarSelect.UI_EVENT_Click_BuyColor");
        Assert.False(Shown("ColorBuy"));
        Assert.Equal(9000f, MoneyControl.Money);
        Assert.Equal(ColorPicker.ColorToUInt(Green), Saved().StorageSet[0].CarColor);

        // Closing the colour panel with an unbought blue pick repaints the saved green and brings
        // back the left-right panel.
        Do("color 0 0 1", "ButtonsController.UI_EVENT_ColorPanelOpenClose");
        Assert.Equal(Green, paint.color);
        Assert.True(Shown("LeftRightPanel") && !Shown("ColorPanel"));
        // LoadCarColorFromSaved likewise drops the unbought yellow.
        Do("color 1 1 0", "CarSelect.LoadCarColorFromSaved");
        Assert.Equal(Green, paint.color);
    }

    [Fact]
    public void APickIsComparedWithTheSavedColourAfterPacking()
    {
        // Half red differs from the saved colour after packing, so it can be bought; full red
        // packs to the same value as car 0's saved start colour, so the buy button hides.
        Do("color 0.5 0 0");
        Assert.True(Shown("ColorBuy"));
        Do("color 1 0 0");
        Assert.False(Shown("ColorBuy"));
    }

    [Fact]
    public void WithoutEnoughMoneyNoCarPartOrColourIsBought()
    {
        // Car2 costs 50000 against 10000, so the buy fails and leaves it unowned with its panel
        // up.
        Do("CarSelect.UI_EVENT_Left", "CarSelect.CarBuy");
        Assert.False(Saved().StorageSet[2].CarStatus);
        Assert.True(Shown("CarBuyPanel"));

        Do("CarSelect.UI_EVENT_Right");
        // 100 is below the 500 roof part and the 1000 colour, so both buys fail, nothing is saved
        // and the buy panel and button stay.
        MoneyControl.Money = 100f;
        Do("ButtonsController.UI_EVENT_RoofPanelOpen", "CarSelect.RoofModified 1", "CarSelect.PartBuy",
            "ButtonsController.UI_EVENT_ColorPanelOpenClose", "color 0 1 0", "CarSelect.UI_EVENT_Click_BuyColor");
        Assert.False(Saved().StorageSet[0].S_Roof.PartStatus[1]);
        Assert.Equal(ColorPicker.ColorToUInt(Scenes.StartColors[0]), Saved().StorageSet[0].CarColor);
        Assert.True(Shown("PartBuyPanel") && Shown("ColorBuy"));
        Assert.Equal(100f, MoneyControl.Money);
    }

    [Fact]
    public void G9_NoMoneyShowsTheMessageAndThePanelManagerKeepsOnePanelOpen()
    {
        // NoMoney sets the message text, shows MessagePanel and plays its open state once on
        // GarageAnimator.
        Do("ShowErrorMessage.NoMoney");
        Assert.Equal("Paran yok", Find<ShowErrorMessage>()._Text.text);
        Assert.True(Shown("MessagePanel"));
        Assert.Equal(1, Count("Animator GarageAnimator: MessagePanelOpen"));

        // Activating InfoPanel closes the open message panel; the second call for the same panel
        // plays no second open or close, as the counts of one show.
        Do("PanelManager.ActivatePanel InfoPanel", "PanelManager.ActivatePanel InfoPanel");
        Assert.True(Shown("InfoPanel") && !Shown("MessagePanel"));
        Assert.Equal(1, Count("Animator GarageAnimator: MessagePanelClose"));
        Assert.Equal(1, Count("Animator GarageAnimator: InfoPanelOpen"));
    }

    [Fact]
    public void G10_DraggingTurnsTheCameraAndDropsJumps()
    {
        Transform camera = Find<MenuCameraControl>().Cam.transform;
        // Yaw trace: moving from 100 to 110 adds 10 and back to 104 takes 6, leaving 4.
        Do("mouse 100", "MenuCameraControl.Drag", "mouse 110", "MenuCameraControl.Drag", "mouse 104", "MenuCameraControl.Drag");
        Assert.Equal(4f, camera.eulerAngles.y);
        // A jump of 196 counts as a drop and turns the camera not at all.
        Do("mouse 300", "MenuCameraControl.Drag");
        Assert.Equal(4f, camera.eulerAngles.y);
    }

    [Fact]
    public void G11_TheCityLoadsWithTheLoadingScreenAndEscapeOrTheMenuButtonGoesBack()
    {
        // Loading is looked up in the garage before the load, which must switch it on.
        GameObject loading = Object("Loading");
        Do("SceneLoad.UI_EVENT_CityScaneLoad");
        Assert.True(loading.activeSelf);
        Assert.Equal("Scenes/City", PlayerLoop.SceneName);
        // Escape in the city goes back to the garage, as the menu button does below.
        Do("key Escape");
        Assert.Equal("Scenes/Garage", PlayerLoop.SceneName);
        Do("SceneLoad.UI_EVENT_CityScaneLoad", "MainButtons.OpenMenuScane");
        Assert.Equal("Scenes/Garage", PlayerLoop.SceneName);
    }

    [Fact]
    public void G12_MainButtonsOpenPagesQuitAndShowTheAdPanelOnlyOnline()
    {
        // Facebook and MoreGames each log one OpenURL, Quit logs Application.Quit, and with the
        // network on the ad toggle shows ReklamPaneli and logs "Var".
        Do("MainButtons.Facebook", "MainButtons.MoreGames", "MainButtons.Quit", "MainButtons.ReklamPaneliAcKapa");
        Assert.Equal(2, Logged("Application.OpenURL: https://"));
        Assert.Equal(1, Count("Application.Quit"));
        Assert.True(Shown("ReklamPaneli") && !Shown("ReklamYokUyari"));
        Assert.Equal(1, Count("Var"));

        // With the network off, reloading the menu and toggling again shows ReklamYokUyari instead
        // and logs "Yok".
        Do("network off", "MainButtons.OpenMenuScane", "MainButtons.ReklamPaneliAcKapa");
        Assert.True(Shown("ReklamYokUyari") && !Shown("ReklamPaneli"));
        Assert.Equal(1, Count("Yok"));
    }

    [Fact]
    public void G13_TheAnimatorPlaysTheNamedStateAndTheColourPanelCloserLogs()
    {
        // Trigger plays the named state on GarageAnimator; KapatBeni only logs its line.
        Do("TriggerAnimatorState.Trigger Spin", "RenkPaneliKapanmali.KapatBeni");
        Assert.Equal(1, Count("Animator GarageAnimator: Spin"));
        Assert.Equal(1, Count("kapanacaksın!!"));
    }
}
