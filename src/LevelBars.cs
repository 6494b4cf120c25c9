/*
 * Shows progress for the red, yellow and white level sets as scaled bars and "n/40" labels. The
 * last level reached in each set is read from and written to PlayerPrefs through the static Levels
 * fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelBars : MonoBehaviour
{
	public GameObject RedLevelBar;

	public GameObject YellowLevelBar;

	public GameObject WhiteLevelBar;

	public Text RedLevelText;

	public Text YellowLevelText;

	public Text WhiteLevelText;

	/// <summary>
	/// Only when none of the three keys exists are all three set to 1 and saved, so that Load reads
	/// 1 rather than GetInt's default of 0.
	/// </summary>
	public void Start()
	{
		if (!PlayerPrefs.HasKey("LastRedLevel") && !PlayerPrefs.HasKey("LastYellowLevel") && !PlayerPrefs.HasKey("LastWhiteLevel"))
		{
			Levels.LastRedLevel = 1;
			Levels.LastYellowLevel = 1;
			Levels.LastWhiteLevel = 1;
			this.Save();
			Debug.Log("AA");
		}
		this.Load();
		this.LevelModBars();
		this.LevelModTexts();
	}

	public void Load()
	{
		Levels.LastRedLevel = PlayerPrefs.GetInt("LastRedLevel");
		Levels.LastYellowLevel = PlayerPrefs.GetInt("LastYellowLevel");
		Levels.LastWhiteLevel = PlayerPrefs.GetInt("LastWhiteLevel");
	}

	public void Save()
	{
		PlayerPrefs.SetInt("LastRedLevel", Levels.LastRedLevel);
		PlayerPrefs.SetInt("LastYellowLevel", Levels.LastYellowLevel);
		PlayerPrefs.SetInt("LastWhiteLevel", Levels.LastWhiteLevel);
	}

	/// <summary>
	/// Each bar's x scale is level / 40; for example, level 10 gives 0.25 and level 40 gives 1.
	/// </summary>
	public void LevelModBars()
	{
		this.RedLevelBar.transform.localScale = new Vector3(Levels.LastRedLevel / 40f, 1f, 1f);
		this.YellowLevelBar.transform.localScale = new Vector3(Levels.LastYellowLevel / 40f, 1f, 1f);
		this.WhiteLevelBar.transform.localScale = new Vector3(Levels.LastWhiteLevel / 40f, 1f, 1f);
	}

	public void LevelModTexts()
	{
		this.RedLevelText.text = Levels.LastRedLevel.ToString() + "/40";
		this.YellowLevelText.text = Levels.LastYellowLevel.ToString() + "/40";
		this.WhiteLevelText.text = Levels.LastWhiteLevel.ToString() + "/40";
	}
}
