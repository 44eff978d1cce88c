// Stand-ins for the vehicle controllers and the minimap, whose item shows while enabled.
using UnityEngine;

public class BikeControl : MonoBehaviour { public bool activeControl = true; }

public class RCC_CarControllerV3 : MonoBehaviour { public bool canControl = true; }

public class ShipController : MonoBehaviour { }

public class bl_MiniMapItem : MonoBehaviour { public void DestroyItem(bool immediate) => enabled = false; }
