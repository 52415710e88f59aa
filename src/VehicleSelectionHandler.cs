using UnityEngine;

public class VehicleSelectionHandler : MonoBehaviour
{
	public static VehicleSelectionHandler staticscript_VehicleSelect;		// Creating an instance of the VehicleSelectionHandler script

	public GameObject[] mg_buses;											// Holds the references of the buses of the garage
	public int mi_busNumber;												// The number of the bus shown
	public UnityEngine.UI.Image mImg_btnPlay;								// Holds the reference of the Play button
	public Sprite msprite_playOn;											// Holds the reference of the sprite with green colour

	void OnEnable()
	{
		if(staticscript_VehicleSelect == null)
		{
			staticscript_VehicleSelect = this;								// Setting an instance of the VehicleSelectionHandler script
		}
	}

	void OnDisable()
	{
		if(staticscript_VehicleSelect != null)
		{
			staticscript_VehicleSelect = null;								// Setting an instance of the VehicleSelectionHandler script as null
		}
	}

	/// <summary>
	/// Shows that bus alone. A number past the last bus hides them all.
	/// </summary>
	public void ShowBus(int _busNumber)
	{
		mi_busNumber = _busNumber;
		for(int i = 0; i < mg_buses.Length; i++)
		{
			mg_buses[i].SetActive(i == _busNumber);
		}
	}

	public bool BusLockCheck()
	{
		return PlayerPrefs.GetString(StaticVariables.sv_sprefBusUnlocked)[mi_busNumber] == '1';
	}

	public void BtnPlayGreen()
	{
		mImg_btnPlay.sprite = msprite_playOn;
	}
}
