/*
 * Moves its object along its forward axis by speed units per second each frame.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

	public float speed;
	public int atk;
	public GameObject obj;
	public bool homming;

	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
