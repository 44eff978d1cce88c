/*
 * Drives the host through three scenarios and checks vehicle state, what shows, the minimap item,
 * objectives and permission prompts. The tests share static state: the GameManager instance,
 * TimeOver, the scene list searched newest-first, Console, and the granted permissions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Tests
{
	[Fact]
	public void ParksTruckBikeAndBoatInOneLevel()
	{
		// Three objectives, one per vehicle; the last check expects all three counted down to 0.
		var spot = Program.BuildLevel(6, 3);
		var shown = new List<Transform>();
		foreach (var kind in new[] { "truck", "bike", "boat" })
		{
			shown.Add(Program.Enter(spot, kind).transform);
			spot.ResumeCoroutines();
		}
		Assert.All(shown, v => Assert.Equal("FreezePosition, FreezeRotation, control False", Program.State(v.gameObject)));
		shown.Add(GameObject.FindGameObjectWithTag("ParkedBoats").transform);
		// Enter built the truck's Parked children visible, its Load hidden and every boat hidden,
		// so the test expects parking to reverse those and show Boat 1 with only Parked 1.
		Assert.Equal("Truck [Plane [Load]], bike [Body], Parked boats [Boat 1 [Parked 1]]", Program.Shown(shown));
		Assert.False(spot.gameObject.GetComponent<bl_MiniMapItem>().enabled);
		Assert.Equal(0, GameManager.Instance.Objectives);
	}

	[Fact]
	public void LeavingOrTimeOverParksNothing()
	{
		var spot = Program.BuildLevel(1, 1);
		var car = Program.Enter(spot, "car");
		// The car leaves before the waits end, and the bike enters while TimeOver is set; the test
		// expects neither vehicle to lose control or gain constraints.
		spot.gameObject.SendMessage("OnTriggerExit", car.GetComponent<Collider>());
		spot.ResumeCoroutines();
		GSF_GameController.TimeOver = true;
		var bike = Program.Enter(spot, "bike");
		spot.ResumeCoroutines();
		GSF_GameController.TimeOver = false;
		Assert.All(new[] { car, bike }, v => Assert.Equal("0, control True", Program.State(v)));
	}

	[Fact]
	public void AsksPermissionsOnAndroidUntilGranted()
	{
		Action initiate = AndroidPermissionsUsage.Instance.InitiatePermissionsUsage;
		var log = new StringWriter();
		Console.SetOut(log);
		// The stub reads one line for each permission it asks about, taking the denials first.
		Console.SetIn(new StringReader("n\nn\ny\ny\n"));
		Application.platform = RuntimePlatform.LinuxPlayer;
		initiate();
		Application.platform = RuntimePlatform.Android;
		initiate();
		Assert.EndsWith("permissions denied\n", log.ToString());
		initiate();
		var asked = log.ToString();
		Assert.EndsWith("permissions granted\n", asked);
		// Once granted, a further call must print nothing more.
		initiate();
		Assert.Equal(asked, log.ToString());
	}
}
