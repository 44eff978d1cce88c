/*
 * Tracks the player vehicle inside a parking zone through a counter that every TriggerCheck shares
 * by static fields. Each player entry raises parkingTrigger, and each exit lowers it. When the
 * count reaches 4, the slider shows and a 2-second coroutine starts. If the count is still 4 and
 * parking is not already complete, CompleteWait freezes the vehicle and disables its controller.
 * It then swaps the parked models by vehicle type and reports the task to GameManager.
 */
using UnityEngine;
using System.Collections;

public class TriggerCheck : MonoBehaviour {
	private enum vehicleType
	{
		Bike,
		Vehicle,
		Boat
	};
	/// <summary>
	/// Shared across instances, so any instance's OnEnable resets it to 0 for all of them.
	/// </summary>
	public static int parkingTrigger;
	public GameObject parkingSlider;
	private GameObject ParkedBoat;
	static GameObject secondObject;
	static bool complete;
	static int BoatCount;
	vehicleType type;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable()
	{
		parkingTrigger = 0;
		complete = false;
	}

	void OnTriggerEnter(Collider Col)
	{
		if(Col.gameObject.tag == "Player" && !GSF_GameController.TimeOver)
		{
			parkingTrigger = parkingTrigger + 1;
			// Fires only when the count steps onto exactly 4, so a fifth overlapping entry starts
			// no new wait.
			if(parkingTrigger == 4)
			{
				parkingSlider.SetActive(true);
				StartCoroutine(ParkingWait(Col));
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player" && !GSF_GameController.TimeOver)
		{
			parkingTrigger--;
			parkingSlider.SetActive(false);
			// Cancels the pending ParkingWait, so leaving any trigger within the 2 seconds stops
			// the completion.
			StopAllCoroutines();
		}
	}

	IEnumerator ParkingWait(Collider Col){
		yield return new WaitForSeconds(2);
		// The static complete flag stops a second waiting coroutine from finishing the task again.
		if(!complete&&parkingTrigger == 4)
			CompleteWait(Col);
	}

	void CompleteWait(Collider Col){
		complete = true;
		GetComponentInParent<bl_MiniMapItem>().DestroyItem(true);
		Col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		if(Col.gameObject.GetComponent<BikeControl>() != null){
			type = vehicleType.Bike;
			Col.gameObject.GetComponent<BikeControl>().activeControl = false;
		}
		else if(Col.gameObject.GetComponent<RCC_CarControllerV3>() != null){
			type = vehicleType.Vehicle;
			Col.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
		}
		else if(Col.gameObject.GetComponent<ShipController>() != null){
			type = vehicleType.Boat;
			Col.gameObject.GetComponent<ShipController>().enabled =false;
		}
		parkingSlider.SetActive(false);
		// If the collider has none of the three controllers, type keeps its earlier value.
		if(type == vehicleType.Bike){
			if(GameManager.Instance.Objectives != 1)
			{
				Col.gameObject.transform.GetChild(0).FindChild("Player").gameObject.SetActive(false);
				if(secondObject!=null)
					secondObject.SetActive(false);
			}
		}
		else if(type == vehicleType.Vehicle){
			if(Col.gameObject.name == "Truck"){
				Col.transform.FindChild("Parked 2").gameObject.SetActive(false);
				Col.transform.FindChild("Plane").GetChild(0).gameObject.SetActive(true);
				// Held statically, so a later Bike or non-Truck Vehicle completion hides this
				// object.
				secondObject = Col.transform.FindChild("Parked 1").gameObject;
			}
			else if(secondObject!=null)
				secondObject.SetActive(false);
		}
		else if(type == vehicleType.Boat){
			Col.gameObject.SetActive(false);
			ParkedBoat = GameObject.FindGameObjectWithTag("ParkedBoats").transform.GetChild(getParkedBoat(GameManager.Instance.CurrentLevel)).gameObject;
			ParkedBoat.SetActive(true);
			secondObject = ParkedBoat.transform.FindChild("Parked 1").gameObject;
			ParkedBoat.transform.FindChild("Parked 2").gameObject.SetActive(false);
		}
		GameManager.Instance.TaskComplete();
	}

	/// <summary>
	/// Maps level 3, 6 and 9 to child index 0, 1 and 2, and any other level to 3.
	/// </summary>
	int getParkedBoat(int level){
		if (level == 3)
			return 0;
		else
			if(level == 6)
				return 1;
			else
				if(level == 9)
					return 2;
				else 
					return 3;
	}
}
