/*
 * Turns trigger and collision contacts into static flags: which coloured mission area the stopped
 * body is in, whether it has stopped at a finish parking point, and whether it touched an
 * obstacle. The flags are static, so every instance shares them and they keep their values across
 * scene loads until Start or these callbacks reset them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelControl : MonoBehaviour
{
	private void Start()
	{
		LevelControl.YellowLevelStart = false;
		LevelControl.Retry = false;
		LevelControl.IsParkedAtFront = false;
		LevelControl.IsParkedAtBack = false;
	}

	/// <summary>
	/// All three start flags are cleared on every stay callback, and at most one is set again. So a
	/// flag stays true only while the body remains inside a mission area and moves slower than 0.1.
	/// When several triggers overlap, the last callback in the step decides.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		LevelControl.YellowLevelStart = false;
		LevelControl.RedLevelStart = false;
		LevelControl.WhiteLevelStart = false;
		float magnitude = this._Rigidbody.velocity.magnitude;
		if (other.CompareTag("MissionArea"))
		{
			if (magnitude >= 0.1f)
			{
				return;
			}
			MissionArea missionArea = other.GetComponent<MissionArea>();
			string color = missionArea.Color;
			if (!(color == "Yellow"))
			{
				if (!(color == "Red"))
				{
					if (color == "White")
					{
						LevelControl.WhiteLevelStart = true;
						Debug.Log("Beyaz");
					}
				}
				else
				{
					LevelControl.RedLevelStart = true;
					Debug.Log("Kırmızı");
				}
			}
			else
			{
				LevelControl.YellowLevelStart = true;
				Debug.Log("Sarı");
			}
			Debug.LogFormat("{0} Bölüm Başlatmak için Tıkla", missionArea.Color);
			return;
		}
		if (!other.CompareTag("ParkingPoint"))
		{
			return;
		}
		if (magnitude >= 0.1f)
		{
			return;
		}
		// "B_Finish" sets IsParkedAtFront and "F_Finish" sets IsParkedAtBack. Nothing here clears
		// them once set; only Start does.
		ParkingPoint parkingPoint = other.GetComponent<ParkingPoint>();
		if (parkingPoint.Place == "B_Finish")
		{
			LevelControl.IsParkedAtFront = true;
			return;
		}
		if (parkingPoint.Place == "F_Finish")
		{
			LevelControl.IsParkedAtBack = true;
		}
	}

	/// <summary>
	/// Leaving any trigger clears the three start flags.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		LevelControl.YellowLevelStart = false;
		LevelControl.RedLevelStart = false;
		LevelControl.WhiteLevelStart = false;
	}

	/// <summary>
	/// Touching an object tagged "Engel" or "TrafficCar" sets Retry, but only while
	/// Levels.CanCrash is true.
	/// </summary>
	private void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.CompareTag("Engel") || collision.gameObject.CompareTag("TrafficCar"))
		{
			if (Levels.CanCrash)
			{
				LevelControl.Retry = true;
			}
		}
	}

	/// <summary>
	/// Its velocity decides whether the body counts as stopped, so it must be assigned.
	/// </summary>
	public Rigidbody _Rigidbody;

	public static bool YellowLevelStart = false;

	public static bool RedLevelStart = false;

	public static bool WhiteLevelStart = false;

	public static bool Retry = false;

	public static bool IsParkedAtFront = false;

	public static bool IsParkedAtBack = false;

	public GameObject LastLevel;
}
