/*
 * Keeps currency and vehicle unlock state in PlayerPrefs through static methods. A vehicle's
 * position in DefinedVehicleNames indexes LockCosts and the saved "VideoUnlockers" array, which is
 * seeded from VideoUnlocks on first use. Cash is one int key. AddCash notifies coinsupdated
 * subscribers, while DeductCash does not. Unlocked names fill empty slots of a 50-entry saved
 * string array.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public delegate void CoinsUpdatedEvent(int coins);
	public static event CoinsUpdatedEvent coinsupdated;

	public static string SelectedVehicle=string.Empty;
	/// <summary>
	/// Car1 to Car11 sit at indices 0 to 10 and Bike1 to Bike10 at 11 to 20. The same index is used
	/// in LockCosts and in the saved video array.
	/// </summary>
	static string[] DefinedVehicleNames = { "Car1","Car2","Car3","Car4","Car5","Car6","Car7","Car8","Car9","Car10","Car11","Bike1","Bike2","Bike3","Bike4","Bike5","Bike6","Bike7","Bike8","Bike9","Bike10"
	};

	static int[] LockCosts = { 0,2500,3500,5000,7500,10000,12500,15000,20000,30000,50000,0,2500,5000,10000,3000,3500,4000,5000,5500,7000
	};

	static int[] VideoUnlocks = { 0,3,7,9,13,17,21,25,30,33,40 , 25,27,29,31,33,35,37,39,41,43,45,47,49,51,53,55,57,59,61};

	public static int GetVehicleCost(string vname)
	{
		// An unknown name returns -1.
		int cost = -1;
		foreach (string name in DefinedVehicleNames)
		{
			if (vname == name)
			{
				// For example, "Car3" gives index 2 and a cost of 3500.
				cost = LockCosts [System.Array.IndexOf(DefinedVehicleNames,name)];
				break;
			}
		}
		return cost;
	}

	public static int GetVideoCount(string vname)
	{
		// An unknown name yields 0, which IsVUnLocked treats as unlocked.
		int count = 0;



		// The seed is written only when the key is missing, so editing VideoUnlocks later leaves
		// existing saves unchanged.
		if (!PlayerPrefs.HasKey ("VideoUnlockers")) {
			PlayerPrefsX.SetIntArray ("VideoUnlockers", VideoUnlocks);
		}

		int[] arr = PlayerPrefsX.GetIntArray ("VideoUnlockers");

		for (int i = 0; i < DefinedVehicleNames.Length; i++) {

			if (vname == DefinedVehicleNames[i]) {
				count = arr [i];
				break;
			}

		}

		return count;

	}

	public static void DecVideoCount(string vname)
	{
		if (!PlayerPrefs.HasKey ("VideoUnlockers")) {
			PlayerPrefsX.SetIntArray ("VideoUnlockers", VideoUnlocks);
		}

		int[] arr = PlayerPrefsX.GetIntArray ("VideoUnlockers");

		foreach (string name in DefinedVehicleNames)
		{
			if (vname == name)
			{
				// For example, "Car2" starts at 3, and after three decrements it reaches 0, at
				// which point IsVUnLocked returns true.
				arr [System.Array.IndexOf(DefinedVehicleNames,name)] -= 1;
				break;
			}
		}

		// The array is written back even when the name matched nothing, and in that case it is
		// unchanged.
		PlayerPrefsX.SetIntArray ("VideoUnlockers", arr);

	}

	public static void UnlockAllVehicles()
	{
		for(int i = 0; i < DefinedVehicleNames.Length; i++)
		{
			UnLockVehicle (DefinedVehicleNames [i]);
		}
	}

	public static int GetAvailableCash()
	{
		return PlayerPrefs.GetInt ("HillTopRacingAvailCash", 0);
	}

	public static void AddCash(int csh)
	{
		int avc = GetAvailableCash ();
		avc += csh;
		PlayerPrefs.SetInt ("HillTopRacingAvailCash", avc);

		// The null check skips the call when no panel has subscribed.
		if (coinsupdated != null) {
			coinsupdated (avc);
		}

	}

	public static void DeductCash(int amount)
	{
		int avc = GetAvailableCash();

		// If the balance is below amount, it is stored unchanged and no event is raised.
		if (avc >= amount) {
			avc -= amount;
		}

		PlayerPrefs.SetInt("HillTopRacingAvailCash", avc);
	}

	public static string[] GetVlocks()
	{                           											
		// string.Empty and 50 are passed as default and length. UnLockVehicle treats empty entries
		// as free slots.
		string[] avs = PlayerPrefsX.GetStringArray ("HillTopRacingVLocks",string.Empty, 50);

		return avs;
	}

	public static bool IsVUnLocked(string vname)
	{
		string[] unlocked = GetVlocks ();
		bool Unlocked = false;

		foreach (string name in unlocked)
		{
			if(vname == name){
				Unlocked = true;
				break;
			}
		}

		// Car1 and Bike1 to Bike4 are always free. Any vehicle whose remaining video count is 0 or
		// less also counts, and this call may seed the video array.
		if (vname == DefinedVehicleNames [0] || vname == DefinedVehicleNames [11] || vname == DefinedVehicleNames [12] || vname == DefinedVehicleNames [13] || vname == DefinedVehicleNames [14] || GetVideoCount(vname) <= 0) {
			Unlocked = true;
		}

		return Unlocked;
	}

	public static void UnLockVehicle(string vehiclename)
	{
		string[] avs = GetVlocks ();

		// Names that already count as unlocked are not stored again. If no slot is empty, nothing
		// is added.
		if (!IsVUnLocked (vehiclename)) {

			for (int i = 0; i < avs.Length; i++) {

				if (avs [i] == string.Empty) {

					avs [i] = vehiclename;
					print ("Successfully saved.");
					break;
				}
			}

		}

		PlayerPrefsX.SetStringArray ("HillTopRacingVLocks", avs);


	}
}
