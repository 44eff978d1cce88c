// Stand-in for the Android permissions plugin and its device, whose dialog asks on the console.
using System;
using System.Collections.Generic;

public class AndroidPermissionCallback(Action<string> granted, Action<string> denied)
{
	public Action<string> granted = granted, denied = denied;
}

public static class AndroidPermissionsManager
{
	static HashSet<string> grantedPermissions = new();

	public static bool IsPermissionGranted(string permission) => grantedPermissions.Contains(permission);

	public static void RequestPermission(string[] permissions, AndroidPermissionCallback callback)
	{
		foreach (var permission in permissions)
		{
			Console.WriteLine("Allow " + permission + "? (y/n)");
			if (Console.ReadLine() == "y") grantedPermissions.Add(permission);
			(IsPermissionGranted(permission) ? callback.granted : callback.denied)(permission);
		}
	}
}
