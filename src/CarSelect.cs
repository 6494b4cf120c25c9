/*
 * Runs the car and part shop. Cars holds the scene objects and CarsStorageSet the saved ownership
 * and choices; purchases and owned selections are written through PlayerPrefsCustom under the key
 * "CarsStorageSet". Start seeds first-run defaults, loads the saved container, shows the selected
 * car, and re-applies each slot's last chosen variant, wheel texture and paint through the
 * *Routine methods. UI handlers cycle cars, preview variants with the *Modified methods, and buy
 * cars, parts or paint through MoneyControl; a preview of an unowned item is shown but not
 * recorded, so the routines can revert it. Indices in Cars, StorageSet and each PartStatus array
 * must line up.
 */
using uGUIColorPicker;
using UnityEngine;
using UnityEngine.UI;

public class CarSelect : MonoBehaviour
{
	public GameObject CarBuyPanel;

	public GameObject PartBuyPanel;

	public Text SelectedPartPrice;

	public Text SelectedCarPrice;

	public GameObject ColorBuy;

	/// <summary>
	/// Scene data per car. Index i must match StorageSet[i], and each slot array needs at least as
	/// many entries as that slot's PartStatus, because the routines index one with the other.
	/// </summary>
	public CarModified[] Cars;

	/// <summary>
	/// PlayerPrefsCustomLoad in Start replaces this reference entirely, so the Inspector copy only
	/// matters for first-run seeding in OneTime.
	/// </summary>
	public CarModifiedStorageContainer CarsStorageSet;

	/// <summary>
	/// Shared by all cars: wheel variant j always uses WheelTexture[j] and costs WheelPrice[j],
	/// whichever car is selected.
	/// </summary>
	public Texture[] WheelTexture;

	public float[] WheelPrice;

	/// <summary>
	/// Order matters. OneTime runs before the load because on first run it saves the seeded
	/// container that the load then reads back. The routines run after the load so they apply the
	/// loaded state.
	/// </summary>
	private void Start()
	{
		this.OneTime();
		this.PlayerPrefsCustomLoad();
		this.CarChange(this.CarsStorageSet.SelectedCarNumber);
		this.FrontRoutine();
		this.RearRoutine();
		this.SideRoutine();
		this.SpoilerRoutine();
		this.RoofRoutine();
		this.MaskRoutine();
		this.WheelRoutine();
		this.CarColorRoutine();
	}

	/// <summary>
	/// Runs only when no "CarsStorageSet" PlayerPrefs key exists. Only car 0 is marked owned; for
	/// every car, variant 0 of each slot is owned and chosen, and the material's current colour
	/// becomes the saved paint. The loop runs over Cars.Length, so StorageSet needs at least that
	/// many entries, each with non-empty PartStatus arrays.
	/// </summary>
	public void OneTime()
	{
		if (!PlayerPrefs.HasKey("CarsStorageSet"))
		{
			this.CarsStorageSet.StorageSet[0].CarStatus = true;
			for (int i = 0; i < this.Cars.Length; i++)
			{
				this.CarsStorageSet.StorageSet[i].F_Bumber.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].F_Bumber.LastPartNumber = 0;
				// Only variant 0 is switched on here; the routines called later in Start hide the
				// other variants.
				this.Cars[i].Front_Bumber[0].Bumber.SetActive(true);
				this.CarsStorageSet.StorageSet[i].R_Bumber.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].R_Bumber.LastPartNumber = 0;
				this.Cars[i].Rear_Bumber[0].Bumber.SetActive(true);
				this.CarsStorageSet.StorageSet[i].S_Bumber.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].S_Bumber.LastPartNumber = 0;
				this.Cars[i].Side_Bumber[0].Bumber.SetActive(true);
				this.CarsStorageSet.StorageSet[i].S_Spoiler.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].S_Spoiler.LastPartNumber = 0;
				this.Cars[i].Spoiler[0].Bumber.SetActive(true);
				this.CarsStorageSet.StorageSet[i].S_Roof.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].S_Roof.LastPartNumber = 0;
				this.Cars[i].Roof[0].Bumber.SetActive(true);
				this.CarsStorageSet.StorageSet[i].S_Mask.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].S_Mask.LastPartNumber = 0;
				this.Cars[i].Mask[0].Bumber.SetActive(true);
				this.CarsStorageSet.StorageSet[i].S_Wheel.PartStatus[0] = true;
				this.CarsStorageSet.StorageSet[i].S_Wheel.LastPartNumber = 0;
				// Paint is stored as a packed uint through ColorPicker.ColorToUInt, the same form
				// that CarColorRoutine unpacks.
				this.CarsStorageSet.StorageSet[i].CarColor = ColorPicker.ColorToUInt(this.Cars[i].ColorMaterial.color);
			}
			this.PlayerPrefsCustomSave();
		}
	}

	/// <summary>
	/// Steps to the previous car and wraps around; with 3 cars, 0 becomes -1 and is reset to 2.
	/// </summary>
	public void UI_EVENT_Left()
	{
		this.CarsStorageSet.SelectedCarNumber--;
		if (this.CarsStorageSet.SelectedCarNumber < 0)
		{
			this.CarsStorageSet.SelectedCarNumber = this.Cars.Length - 1;
		}
		this.SelectedCarPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Price.ToString() + " $";
		// The new selection is saved only when that car is owned; for an unowned car, only the buy
		// panel is shown until CarBuy succeeds.
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].CarStatus)
		{
			this.CarBuyPanel.gameObject.SetActive(false);
			this.PlayerPrefsCustomSave();
		}
		else
		{
			this.CarBuyPanel.gameObject.SetActive(true);
		}
		this.CarChange(this.CarsStorageSet.SelectedCarNumber);
	}

	/// <summary>
	/// Mirror of UI_EVENT_Left: with 3 cars, 2 becomes 3, which exceeds Length - 1 and wraps to 0.
	/// </summary>
	public void UI_EVENT_Right()
	{
		this.CarsStorageSet.SelectedCarNumber++;
		if (this.CarsStorageSet.SelectedCarNumber > this.Cars.Length - 1)
		{
			this.CarsStorageSet.SelectedCarNumber = 0;
		}
		this.SelectedCarPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Price.ToString() + " $";
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].CarStatus)
		{
			this.CarBuyPanel.gameObject.SetActive(false);
			this.PlayerPrefsCustomSave();
		}
		else
		{
			this.CarBuyPanel.gameObject.SetActive(true);
		}
		this.CarChange(this.CarsStorageSet.SelectedCarNumber);
	}

	/// <summary>
	/// Hides every car, then shows the chosen one, so exactly one car root stays active. The index
	/// must lie within Cars.
	/// </summary>
	public void CarChange(int selectedCarNumber)
	{
		this.ChangeAllCarsStates(false);
		this.Cars[selectedCarNumber].Car.SetActive(true);
	}

	public void ChangeAllCarsStates(bool state)
	{
		for (int i = 0; i < this.Cars.Length; i++)
		{
			this.Cars[i].Car.SetActive(state);
		}
	}

	/// <summary>
	/// Acts only if MoneyControl reports enough money for the selected car's price, and ownership
	/// is saved before SpendMoney runs. When funds are short nothing changes and the buy panel
	/// stays as it was.
	/// </summary>
	public void CarBuy()
	{
		if (MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Price))
		{
			this.CarBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].CarStatus = true;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Price);
		}
	}

	/// <summary>
	/// Buys the variant that was last previewed. ButtonsController.PartInfo names the slot, and
	/// SelectedPartNumber, set by the matching *Modified method, names the variant. A branch runs
	/// only when PartInfo equals its literal exactly, for example "Spolier" for the spoiler slot. A
	/// purchase marks the variant owned, makes it the chosen one so the routines keep it, saves,
	/// then spends the money.
	/// </summary>
	public void PartBuy()
	{
		if (ButtonsController.PartInfo == "FrontBumber" && MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Front_Bumber[this.CarsStorageSet.SelectedPartNumber].Price))
		{
			Debug.Log("AAAA");
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].F_Bumber.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].F_Bumber.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Front_Bumber[this.CarsStorageSet.SelectedPartNumber].Price);
		}
		if (ButtonsController.PartInfo == "RearBumber" && MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Rear_Bumber[this.CarsStorageSet.SelectedPartNumber].Price))
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].R_Bumber.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].R_Bumber.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Rear_Bumber[this.CarsStorageSet.SelectedPartNumber].Price);
		}
		if (ButtonsController.PartInfo == "SideBumber" && MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Side_Bumber[this.CarsStorageSet.SelectedPartNumber].Price))
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Bumber.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Bumber.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Side_Bumber[this.CarsStorageSet.SelectedPartNumber].Price);
		}
		if (ButtonsController.PartInfo == "Spolier" && MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Spoiler[this.CarsStorageSet.SelectedPartNumber].Price))
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Spoiler.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Spoiler.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Spoiler[this.CarsStorageSet.SelectedPartNumber].Price);
		}
		if (ButtonsController.PartInfo == "Roof" && MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Roof[this.CarsStorageSet.SelectedPartNumber].Price))
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Roof.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Roof.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Roof[this.CarsStorageSet.SelectedPartNumber].Price);
		}
		if (ButtonsController.PartInfo == "Mask" && MoneyControl.HasMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Mask[this.CarsStorageSet.SelectedPartNumber].Price))
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Mask.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Mask.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.Cars[this.CarsStorageSet.SelectedCarNumber].Mask[this.CarsStorageSet.SelectedPartNumber].Price);
		}
		// Wheel prices come from the shared WheelPrice array, not from the car's own data.
		if (ButtonsController.PartInfo == "Wheel" && MoneyControl.HasMoney(this.WheelPrice[this.CarsStorageSet.SelectedPartNumber]))
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Wheel.PartStatus[this.CarsStorageSet.SelectedPartNumber] = true;
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Wheel.LastPartNumber = this.CarsStorageSet.SelectedPartNumber;
			this.PlayerPrefsCustomSave();
			MoneyControl.SpendMoney(this.WheelPrice[this.CarsStorageSet.SelectedPartNumber]);
		}
	}

	/// <summary>
	/// Previews front variant selectedPartNumber on the selected car and stores it in
	/// SelectedPartNumber for PartBuy. Only an owned variant becomes LastPartNumber and is saved.
	/// An unowned one stays visible with the buy panel open but is not recorded, so the routines
	/// revert it. Example: with variants 0 and 2 owned and last 0, previewing 1 shows variant 1 and
	/// the panel, and LastPartNumber stays 0.
	/// </summary>
	public void FrontBumberModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Front_Bumber[selectedPartNumber].Price.ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		// The loop bound is the stored PartStatus length, so Front_Bumber must have at least that
		// many entries.
		for (int i = 0; i < this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].F_Bumber.PartStatus.Length; i++)
		{
			if (selectedPartNumber == i)
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Front_Bumber[i].Bumber.SetActive(true);
			}
			else
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Front_Bumber[i].Bumber.SetActive(false);
			}
		}
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].F_Bumber.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].F_Bumber.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Applies every car's saved front choice: for each stored car, the LastPartNumber variant is
	/// shown and the rest are hidden. Example: with four variants and LastPartNumber 2, only index
	/// 2 stays active. The loop runs over StorageSet.Length, so Cars must have at least that many
	/// entries.
	/// </summary>
	public void FrontRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			for (int j = 0; j < this.CarsStorageSet.StorageSet[i].F_Bumber.PartStatus.Length; j++)
			{
				if (j == this.CarsStorageSet.StorageSet[i].F_Bumber.LastPartNumber)
				{
					this.Cars[i].Front_Bumber[this.CarsStorageSet.StorageSet[i].F_Bumber.LastPartNumber].Bumber.SetActive(true);
				}
				else
				{
					this.Cars[i].Front_Bumber[j].Bumber.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Restores each car's paint from its saved packed uint, replacing any unpaid colour preview
	/// left on the materials.
	/// </summary>
	public void CarColorRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			this.Cars[i].ColorMaterial.color = ColorPicker.UIntToColor32(this.CarsStorageSet.StorageSet[i].CarColor);
		}
	}

	/// <summary>
	/// Same preview and record rules as FrontBumberModified, for the rear slot (R_Bumber and
	/// Rear_Bumber).
	/// </summary>
	public void RearBumberModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Rear_Bumber[selectedPartNumber].Price.ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		for (int i = 0; i < this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].R_Bumber.PartStatus.Length; i++)
		{
			if (selectedPartNumber == i)
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Rear_Bumber[i].Bumber.SetActive(true);
			}
			else
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Rear_Bumber[i].Bumber.SetActive(false);
			}
		}
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].R_Bumber.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].R_Bumber.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Same as FrontRoutine, for the rear slot.
	/// </summary>
	public void RearRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			for (int j = 0; j < this.CarsStorageSet.StorageSet[i].R_Bumber.PartStatus.Length; j++)
			{
				if (j == this.CarsStorageSet.StorageSet[i].R_Bumber.LastPartNumber)
				{
					this.Cars[i].Rear_Bumber[this.CarsStorageSet.StorageSet[i].R_Bumber.LastPartNumber].Bumber.SetActive(true);
				}
				else
				{
					this.Cars[i].Rear_Bumber[j].Bumber.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Same preview and record rules as FrontBumberModified, for the side slot (S_Bumber and
	/// Side_Bumber).
	/// </summary>
	public void SideBumberModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Side_Bumber[selectedPartNumber].Price.ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		for (int i = 0; i < this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Bumber.PartStatus.Length; i++)
		{
			if (selectedPartNumber == i)
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Side_Bumber[i].Bumber.SetActive(true);
			}
			else
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Side_Bumber[i].Bumber.SetActive(false);
			}
		}
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Bumber.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Bumber.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Same as FrontRoutine, for the side slot.
	/// </summary>
	public void SideRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			for (int j = 0; j < this.CarsStorageSet.StorageSet[i].S_Bumber.PartStatus.Length; j++)
			{
				if (j == this.CarsStorageSet.StorageSet[i].S_Bumber.LastPartNumber)
				{
					this.Cars[i].Side_Bumber[this.CarsStorageSet.StorageSet[i].S_Bumber.LastPartNumber].Bumber.SetActive(true);
				}
				else
				{
					this.Cars[i].Side_Bumber[j].Bumber.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Same preview and record rules as FrontBumberModified, for the spoiler slot (S_Spoiler and
	/// Spoiler).
	/// </summary>
	public void SpoilerModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Spoiler[selectedPartNumber].Price.ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		for (int i = 0; i < this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Spoiler.PartStatus.Length; i++)
		{
			if (selectedPartNumber == i)
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Spoiler[i].Bumber.SetActive(true);
			}
			else
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Spoiler[i].Bumber.SetActive(false);
			}
		}
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Spoiler.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Spoiler.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Same as FrontRoutine, for the spoiler slot.
	/// </summary>
	public void SpoilerRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			for (int j = 0; j < this.CarsStorageSet.StorageSet[i].S_Spoiler.PartStatus.Length; j++)
			{
				if (j == this.CarsStorageSet.StorageSet[i].S_Spoiler.LastPartNumber)
				{
					this.Cars[i].Spoiler[this.CarsStorageSet.StorageSet[i].S_Spoiler.LastPartNumber].Bumber.SetActive(true);
				}
				else
				{
					this.Cars[i].Spoiler[j].Bumber.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Same preview and record rules as FrontBumberModified, for the roof slot (S_Roof and Roof).
	/// </summary>
	public void RoofModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Roof[selectedPartNumber].Price.ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		for (int i = 0; i < this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Roof.PartStatus.Length; i++)
		{
			if (selectedPartNumber == i)
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Roof[i].Bumber.SetActive(true);
			}
			else
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Roof[i].Bumber.SetActive(false);
			}
		}
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Roof.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Roof.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Same as FrontRoutine, for the roof slot.
	/// </summary>
	public void RoofRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			for (int j = 0; j < this.CarsStorageSet.StorageSet[i].S_Roof.PartStatus.Length; j++)
			{
				if (j == this.CarsStorageSet.StorageSet[i].S_Roof.LastPartNumber)
				{
					this.Cars[i].Roof[this.CarsStorageSet.StorageSet[i].S_Roof.LastPartNumber].Bumber.SetActive(true);
				}
				else
				{
					this.Cars[i].Roof[j].Bumber.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Same preview and record rules as FrontBumberModified, for the mask slot (S_Mask and Mask).
	/// </summary>
	public void MaskModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.Cars[this.CarsStorageSet.SelectedCarNumber].Mask[selectedPartNumber].Price.ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		for (int i = 0; i < this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Mask.PartStatus.Length; i++)
		{
			if (selectedPartNumber == i)
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Mask[i].Bumber.SetActive(true);
			}
			else
			{
				this.Cars[this.CarsStorageSet.SelectedCarNumber].Mask[i].Bumber.SetActive(false);
			}
		}
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Mask.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Mask.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Same as FrontRoutine, for the mask slot.
	/// </summary>
	public void MaskRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			for (int j = 0; j < this.CarsStorageSet.StorageSet[i].S_Mask.PartStatus.Length; j++)
			{
				if (j == this.CarsStorageSet.StorageSet[i].S_Mask.LastPartNumber)
				{
					this.Cars[i].Mask[this.CarsStorageSet.StorageSet[i].S_Mask.LastPartNumber].Bumber.SetActive(true);
				}
				else
				{
					this.Cars[i].Mask[j].Bumber.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Wheels swap a texture instead of toggling objects: the selected car's WheelMaterial gets
	/// WheelTexture[selectedPartNumber]. Ownership and saving follow FrontBumberModified, and the
	/// price comes from WheelPrice.
	/// </summary>
	public void WheelModified(int selectedPartNumber)
	{
		this.SelectedPartPrice.text = this.WheelPrice[selectedPartNumber].ToString() + " $";
		this.CarsStorageSet.SelectedPartNumber = selectedPartNumber;
		this.Cars[this.CarsStorageSet.SelectedCarNumber].WheelMaterial.mainTexture = this.WheelTexture[selectedPartNumber];
		if (this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Wheel.PartStatus[selectedPartNumber])
		{
			this.PartBuyPanel.gameObject.SetActive(false);
			this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber].S_Wheel.LastPartNumber = selectedPartNumber;
			this.PlayerPrefsCustomSave();
			return;
		}
		this.PartBuyPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Sets each stored car's wheel texture from its saved LastPartNumber, which must be a valid
	/// WheelTexture index.
	/// </summary>
	public void WheelRoutine()
	{
		for (int i = 0; i < this.CarsStorageSet.StorageSet.Length; i++)
		{
			this.Cars[i].WheelMaterial.mainTexture = this.WheelTexture[this.CarsStorageSet.StorageSet[i].S_Wheel.LastPartNumber];
		}
	}

	/// <summary>
	/// Paint of the active car's material. The setter applies a new colour at once as a preview. It
	/// shows ColorBuy whenever that colour differs from the unpacked saved paint and hides it when
	/// the colour matches the saved one again.
	/// </summary>
	public Color color
	{
		get
		{
			return this.ActiveCarModified.ColorMaterial.color;
		}
		set
		{
			this.ActiveCarModified.ColorMaterial.color = value;
			if (this.ActiveCarModified.ColorMaterial.color != ColorPicker.UIntToColor32(this.ActiveCarStorage.CarColor))
			{
				this.ColorBuy.SetActive(true);
				return;
			}
			this.ColorBuy.SetActive(false);
		}
	}

	/// <summary>
	/// Paint costs a fixed 1000. Unlike CarBuy, the money is spent before the colour is packed into
	/// the active car's storage and saved. With too little money nothing changes and the preview
	/// stays on the material.
	/// </summary>
	public void UI_EVENT_Click_BuyColor()
	{
		if (MoneyControl.HasMoney(1000f))
		{
			MoneyControl.SpendMoney(1000f);
			this.ColorBuy.SetActive(false);
			this.ActiveCarStorage.CarColor = ColorPicker.ColorToUInt(this.color);
			this.PlayerPrefsCustomSave();
		}
	}

	/// <summary>
	/// Both Active* properties index by SelectedCarNumber, which must be in range for Cars and for
	/// StorageSet.
	/// </summary>
	public CarModified ActiveCarModified
	{
		get
		{
			return this.Cars[this.CarsStorageSet.SelectedCarNumber];
		}
	}

	public CarModifiedStorage ActiveCarStorage
	{
		get
		{
			return this.CarsStorageSet.StorageSet[this.CarsStorageSet.SelectedCarNumber];
		}
	}

	/// <summary>
	/// Reverts only the active car's material to its saved paint, dropping an unpaid preview.
	/// </summary>
	public void LoadCarColorFromSaved()
	{
		this.ActiveCarModified.ColorMaterial.color = ColorPicker.UIntToColor32(this.ActiveCarStorage.CarColor);
	}

	/// <summary>
	/// Closes the part buy panel and re-applies every saved slot choice for all cars, which hides
	/// any unowned variant or wheel texture left from previews. Paint is not re-applied here.
	/// </summary>
	public void UI_EVET_Back()
	{
		this.PartBuyPanel.gameObject.SetActive(false);
		this.FrontRoutine();
		this.RearRoutine();
		this.SideRoutine();
		this.SpoilerRoutine();
		this.RoofRoutine();
		this.MaskRoutine();
		this.WheelRoutine();
	}

	/// <summary>
	/// Persists the whole container, including SelectedCarNumber and SelectedPartNumber, under
	/// "CarsStorageSet".
	/// </summary>
	public void PlayerPrefsCustomSave()
	{
		PlayerPrefsCustom.Save("CarsStorageSet", this.CarsStorageSet);
	}

	/// <summary>
	/// Replaces the container reference with the loaded one, so whatever the Inspector held is
	/// dropped.
	/// </summary>
	public void PlayerPrefsCustomLoad()
	{
		this.CarsStorageSet = PlayerPrefsCustom.Load<CarModifiedStorageContainer>("CarsStorageSet");
	}
}
