/*
 * Keeps the money and each city's best score and stars in one object that survives scene loads,
 * and saveProgress writes them to PlayerPrefs as money, lvl<i> and lvl_star<i>.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager me;
	public int money;
	public int inlevel;
	public int[] lvl;
	public int[] lvl_star;
	public bool pub_ready;

	void Awake () {
		me = this;
		DontDestroyOnLoad(gameObject);
	}

	public void after_pub () {
		pub_ready = true;
	}

	public void saveProgress () {
		PlayerPrefs.SetInt("money", money);
		for(int i = 0; i < lvl.Length; i++){
			PlayerPrefs.SetInt("lvl" + i, lvl[i]);
			PlayerPrefs.SetInt("lvl_star" + i, lvl_star[i]);
		}
		PlayerPrefs.Save();
	}
}
