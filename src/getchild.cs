using UnityEngine;

[ExecuteInEditMode]
public class getchild : MonoBehaviour {
	public bool read;
	// Use this for initialization
	void Start () {
	RaycastHit hit;
	Vector3 Start_pos = transform.position;
	// Casts upward from one unit below, so a collider at the object's own height still counts.
	Start_pos.y -= 1;
	if(Physics.Raycast(Start_pos,Vector3.up, out hit)){
	transform.parent = hit.transform;
	}
	// The component removes itself after a single parenting pass.
	DestroyImmediate(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
