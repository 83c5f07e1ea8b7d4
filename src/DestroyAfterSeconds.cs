/*
 * Hides an object straight away, optionally switching off every mesh renderer and collider on it
 * and its children, then destroys it once aliveTime seconds have passed.
 */
using UnityEngine;

public class DestroyAfterSeconds : MonoBehaviour {
	public float aliveTime = 5;
	public bool disableRenderer = true;
	public bool disableCollider = true;

	void Start () {
		if (disableRenderer) {
			MeshRenderer[] meshRenderers = GetComponentsInChildren<MeshRenderer>();
			foreach (MeshRenderer meshRenderer in meshRenderers) {
				meshRenderer.enabled = false;
			}
		}
		if (disableCollider) {
			Collider[] colliders = GetComponentsInChildren<Collider>();
			foreach (Collider collider in colliders) {
				collider.enabled = false;
			}
		}
		Destroy(gameObject, aliveTime);
	}
}
