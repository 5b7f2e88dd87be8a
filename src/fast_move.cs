/*
 * Slides the object along local x by combined horizontal input each frame, clamped to min..max,
 * and eases it back toward zero when input is idle.
 */
using UnityEngine;

public class fast_move : MonoBehaviour {

	public float max;
	public float min;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 temp = transform.localPosition;
		
		temp.x +=  Input.GetAxis("Horizontal") + ETCInput.GetAxis("Horizontal");
		
		if(temp.x > max){
			temp.x = max;
		}
		if(temp.x < min){
			temp.x = min;
		}
		if(Input.GetAxis("Horizontal") + ETCInput.GetAxis("Horizontal") == 0){
		// Moves a Time.deltaTime*2 fraction of the way to zero; at deltaTime 0.02 that is 4% per
		// frame.
		temp.x = Mathf.Lerp(temp.x, 0,Time.deltaTime*2);
		}
		transform.localPosition = temp; 
	}
}
