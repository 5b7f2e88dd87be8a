/*
 * Ramps input toward 1 while a UI press or key is held, and toward 0 otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

	public float input;
	private bool pressing;
	public KeyCode me;
	public float sensitivity = 3f;

	public void OnPointerDown(PointerEventData eventData){
		pressing = true;
	}

	public void OnPointerUp(PointerEventData eventData){
		pressing = false;
	}

	// Update is called once per frame
	void Update () {
		// At sensitivity 3, going from 0 to 1 takes about a third of a second.
		if (pressing || Input.GetKey (me))
			input += Time.deltaTime * sensitivity;
		else
			input -= Time.deltaTime * sensitivity;

		if (input < 0)
			input = 0;
		if (input > 1)
			input = 1;

	}
}
