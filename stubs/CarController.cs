// Stand-in for the car's driving controller (vehicle physics, not rebuilt): it records the boost
// and control state that the race scripts send it.
using System;
using UnityEngine;

[Serializable]
public class CarController : MonoBehaviour
{
	public bool isBoosting;

	public bool controlsEnabled = true;

	public virtual void boosting() => isBoosting = true;

	public virtual void Noboosting() => isBoosting = false;

	public virtual void DisableControls() => controlsEnabled = false;
}
