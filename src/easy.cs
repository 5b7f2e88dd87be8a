using UnityEngine;

// The scene sets the score, the distance and the win.
public class easy : MonoBehaviour {

	public static easy me;
	public int score;
	public int score_distance;
	public bool youwin;

	void Awake () {
		me = this;
	}
}
