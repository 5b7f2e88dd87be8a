/*
 * Picks a skybox and a fog colour at Start, either at random or from the current level index. It
 * then tints the light halfway between the fog colour and white.
 */
using UnityEngine;

public class ambiance : MonoBehaviour {

	public Color[] collight;
	public Color[] colambiance;
	public Color[] colfog;

	public Material[] mat;
	public Material[] sky;

	public Light light;
	public bool random;
	public Material matmap;

	public Texture2D[] colormat;
	
	
	// Use this for initialization
	void Start () {
		Color col = Color.black;
		if(random == true){
			col = colfog[Random.Range(0,colfog.Length)];
			RenderSettings.skybox = sky[Random.Range(0,sky.Length)];
		}else{
			// The modulo cycles levels through the arrays, so with 3 skies level 4 uses sky 1.
			RenderSettings.skybox = sky[(GameManager.me.inlevel % sky.Length)];
			col = colfog[(GameManager.me.inlevel % colfog.Length)];
		}
		if(light != null)
		light.color = Color.Lerp(col, Color.white, 0.5f);
		RenderSettings.fogColor = col;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
