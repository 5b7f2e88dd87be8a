/*
 * Runs a one-time end-of-level sequence when the scene starts. It plays an optional sound, then,
 * in 0.25-second steps, shows this run's score beside the stored best, adds the score to money,
 * may raise the best and star count, may show an interstitial ad, and saves progress. Retry and
 * change_scene do nothing until active_end is set after saving.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ending : MonoBehaviour {

	public AudioSource son;
	public Text fin_score;

	private bool end = false;
	/// <summary>
	/// Set only as the last step of finish; it gates both scene-loading methods.
	/// </summary>
	private bool active_end = false;

	// Use this for initialization
	void Start () {
		Debug.Log("" +Application.loadedLevel);
		StartCoroutine("finish");
	}
	
	// Update is called once per frame
	void Update () {
		if (active_end) {
		}
	}

    public void Retry()
    {
        if (!active_end) return;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void change_scene()
    {
        if (!active_end) return;
        Application.LoadLevel("Menu");
    }

	IEnumerator finish()
	{
		if(!end)
		{
		    if (son != null)
            {
				son.Play ();
            }
			end = true;

            yield return new WaitForSeconds(0.25f);
			// Total score is the sum of two fields, e.g. 120 + 30 gives 150.
			int score = easy.me.score + easy.me.score_distance;
			if(easy.me.youwin)
			{
				GameManager.me.lvl_star[GameManager.me.inlevel]++;
			}
			Debug.Log("GameManager.me.inlevel"+GameManager.me.inlevel);
			// Best is read before this run can raise it.
			fin_score.text = "Good Game \n"+score.ToString()+"\nBest: "+GameManager.me.lvl[GameManager.me.inlevel].ToString ();
			GameManager.me.money += score;
			// Strictly greater, so a tie leaves the stored best unchanged.
			if(score > GameManager.me.lvl[GameManager.me.inlevel]){
					GameManager.me.lvl[GameManager.me.inlevel] = score;
			}


            yield return new WaitForSeconds(0.25f);


            if (GameManager.me.pub_ready)
            {
                SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
                
                // GameManager runs after_pub 60 seconds later.
                GameManager.me.Invoke("after_pub", 60);
            }

            yield return new WaitForSeconds(0.25f);

            GameManager.me.saveProgress();

            yield return new WaitForSeconds(0.25f);

            active_end = true;

		}
	}
}
