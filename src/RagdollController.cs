using UnityEngine;

/// <summary>
/// Drives a ragdoll fighter; AIscript caps the speed it steers the body at by maxSpeed.
/// </summary>
public class RagdollController : MonoBehaviour {
	public float maxSpeed = 4f;
}
