// The start: plays the engine's part for one level.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// args[0] is the level number and each further argument one vehicle; int.Parse throws on a
	/// level that is not a number.
	/// </summary>
	public static void Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: dotnet run -- LEVEL VEHICLE... (bike, car, truck or boat)");
			return;
		}
		Application.platform = RuntimePlatform.Android;
		AndroidPermissionsUsage.Instance.InitiatePermissionsUsage();
		// One objective per vehicle, so "6 truck bike boat" gives level 6 with 3 objectives.
		var spot = BuildLevel(int.Parse(args[0]), args.Length - 1);
		// FindGameObjectWithTag returns the newest tagged object, which is the group BuildLevel
		// just made, and it prints ahead of the vehicles.
		var shown = new List<Transform> { GameObject.FindGameObjectWithTag("ParkedBoats").transform };
		foreach (var kind in args.Skip(1))
		{
			var vehicle = Enter(spot, kind);
			// Runs the spot's coroutines one step past their waits, so the printed state comes
			// after them.
			spot.ResumeCoroutines();
			shown.Add(vehicle.transform);
			Console.WriteLine(kind + ": " + State(vehicle) + "; showing " + Shown(shown));
		}
	}

	public static TriggerCheck BuildLevel(int level, int objectives)
	{
		GameManager.Instance.CurrentLevel = level;
		GameManager.Instance.Objectives = objectives;
		// Four hidden boats, each with children Parked 1 and Parked 2, sit under one tagged group.
		var boats = new GameObject("Parked boats") { tag = "ParkedBoats" };
		for (int i = 0; i < 4; i++)
			Child(boats, "Boat " + i, "Parked 1", "Parked 2").SetActive(false);
		var spot = new GameObject("Spot");
		spot.AddComponent<bl_MiniMapItem>();
		var check = spot.AddComponent<TriggerCheck>();
		check.parkingSlider = Child(spot, "Slider");
		return check;
	}

	// Builds the vehicle; its four contact points enter the enabled spot.
	public static GameObject Enter(TriggerCheck spot, string kind)
	{
		// Only truck is renamed, to Truck; other words keep their text as the name.
		var vehicle = new GameObject(kind == "truck" ? "Truck" : kind) { tag = "Player" };
		vehicle.AddComponent<Rigidbody>();
		// Bike gets BikeControl and boat gets ShipController; anything else, truck and unknown
		// words too, gets RCC_CarControllerV3.
		if (kind == "bike")
		{
			vehicle.AddComponent<BikeControl>();
			Child(vehicle, "Body", "Player");
		}
		else if (kind == "boat")
			vehicle.AddComponent<ShipController>();
		else
			vehicle.AddComponent<RCC_CarControllerV3>();
		if (kind == "truck")
		{
			Child(vehicle, "Parked 1");
			Child(vehicle, "Parked 2");
			Child(Child(vehicle, "Plane"), "Load").SetActive(false);
		}
		// SendMessage calls by name, so private OnEnable and OnTriggerEnter methods on any of the
		// spot's components also run.
		spot.gameObject.SendMessage("OnEnable");
		// Each pass adds a new Collider to the vehicle, which ends with four;
		// GetComponent<Collider> later finds the first of them.
		for (int i = 0; i < 4; i++)
			spot.gameObject.SendMessage("OnTriggerEnter", vehicle.AddComponent<Collider>());
		return vehicle;
	}

	/// <summary>
	/// Builds name under parent, then one child for each extra name, and returns the new object
	/// rather than a grandchild.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params string[] children)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		foreach (var grandchild in children)
			Child(child, grandchild);
		return child;
	}

	// The vehicle's constraints, and whether its controller drives it.
	public static string State(GameObject v) => v.GetComponent<Rigidbody>().constraints + ", control "
		+ (v.GetComponent<BikeControl>()?.activeControl ?? v.GetComponent<RCC_CarControllerV3>()?.canControl ?? v.GetComponent<ShipController>().enabled);

	// What shows, each object's children in brackets.
	public static string Shown(IEnumerable<Transform> objects) => string.Join(", ", objects.Where(t => t.gameObject.activeSelf)
		.Select(t => (t.gameObject.name + " [" + Shown(t.Cast<Transform>()) + "]").Replace(" []", "")));
}
