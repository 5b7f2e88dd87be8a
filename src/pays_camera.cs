/*
 * Drives a level-select camera. Start collects every city transform from all Pays objects into lvl
 * and picks a random index. Until ready is set, each frame places the camera Distance along the
 * city's up vector, aims it at the origin, and shows the city, its country and its flag. The gold
 * count and a star for levels with a nonzero GameManager.me.lvl entry are also updated. Left and
 * right buttons step select, and START stores it as the level to load.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

[ExecuteInEditMode]
public class pays_camera : MonoBehaviour {
	public Pays selection;
	public List<Pays> Level;
	public List<Transform> lvl;
	public int select;
	public Transform me;
	public Text txt_city; 
	public Text txt_pays;
	public Text txt_gold;
	public Text txt_atk;
	public Image flag;
	public GameObject Star;
	public bool ready;
	public GameObject Loading;
	public float Distance;
	public Sprite fake_flag;
	
	
	// Use this for initialization
	void Start () {
		Level = FindObjectsOfType<Pays>().ToList();
		lvl.Clear();
		for(int i= 0;i  < Level.Count;i ++){
			foreach (Transform child in Level[i].obj_city) {
				lvl.Add(child);
			}
		}
		select = Random.Range(0,lvl.Count);
	}
	
	// Update is called once per frame
	void Update () {
		if(ready == false)
		{
			me = lvl[select];
			selection = lvl[select].parent.GetComponent<Pays>();
			Vector3 pos = lvl[select].localPosition;
			pos += lvl[select].up * Distance;
			this.transform.position = pos;
			txt_city.text = me.name;
			txt_pays.text = selection.name;
			if(selection.flag == null)
			{
				flag.sprite = fake_flag;
			}else{
				flag.sprite = selection.flag;
			}
			this.transform.LookAt(Vector3.zero);
			
			if(ETCInput.GetButtonDown("droite")){ select += 1;}
			if(ETCInput.GetButtonDown("gauche")){ select -= 1;}
		}
		
		txt_gold.text = GameManager.me.money.ToString();
		
		// Wraps the index before it is used below, so stepping left from 0 gives lvl.Count-1 and
		// stepping right past the end gives 0.
		if(select < 0){select = lvl.Count-1;}
		if(select >= lvl.Count){select = 0;}
		
		if(GameManager.me.lvl[select] != 0) {Star.SetActive(true);}else {Star.SetActive(false);}
		
		if(ETCInput.GetButton("START") ){
			Loading.SetActive(true);
			ready = true;
			
			GameManager.me.inlevel = select;
			Application.LoadLevel("Level1");
		}
	}
}
