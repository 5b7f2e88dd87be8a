/*
 * Fires missiles from shoot_pos no more often than once per fireRate seconds, either every frame
 * while shoot is true or on demand through oneshoot. Each shot spawns a missile with the shooter's
 * tag and passes speed, atk, the shooter and homming to its Missile component. It also plays a
 * random clip at a slightly varied pitch and shows the muzzle flash, which next_frame hides again.
 * Start sets taged to the opposing tag, "orc" or "hum".
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour
{
	
	public float nextFire ; 
	public float fireRate ;
	
	public GameObject shoot_pos;
	public GameObject missile;
	public GameObject effect;
	public GameObject target;
	
	public int atk = 1;
	public float speed = 10.0f;
	public bool shoot;
	public bool homming;
	public AudioClip[] sound;
	public string taged;
	public GameObject obj_effect;
	
	public Transform hand;
	// Use this for initialization
	void Start () {
	
		if(effect != null)
		{
			obj_effect = Instantiate(effect, shoot_pos.transform.position,shoot_pos.transform.rotation);
			obj_effect.transform.parent = shoot_pos.transform;
			StartCoroutine("next_frame");
		}else{
			StartCoroutine("next_frame");
		}
		
		if(this.gameObject.tag == "hum") { taged = "orc";}
		else if(this.gameObject.tag == "orc") { taged = "hum";}
		
	}
	
	public void oneshoot()
	{
		// nextFire holds the earliest time the next shot is allowed, so with fireRate 0.5 a shot
		// at 10.0 blocks firing until after 10.5.
		if (Time.time > nextFire) { 
			nextFire = Time.time + fireRate; 
			GameObject obj = Instantiate(missile,shoot_pos.transform.position,shoot_pos.transform.rotation);
			obj.tag = this.gameObject.tag;
			obj.SetActive(true);
			if(obj.GetComponent<Missile>() != null)
			{
				obj.GetComponent<Missile>().speed = speed;
				obj.GetComponent<Missile>().atk = atk;
				obj.GetComponent<Missile>().obj = this.gameObject;
				obj.GetComponent<Missile>().homming = homming;
			}
			
			if(sound.Length > 0)
			{
				// The integer Random.Range excludes its maximum, so any clip from index 0 to
				// Length-1 can be picked, and the pitch varies within 10 percent.
				this.gameObject.GetComponent<AudioSource>().clip = sound[Random.Range(0,sound.Length)];
				this.gameObject.GetComponent<AudioSource>().pitch = Random.Range(0.9f,1.1f);
				this.gameObject.GetComponent<AudioSource>().Play();
			}
			
			if(obj_effect != null)
			{
			 	obj_effect.SetActive(true);
				StartCoroutine("next_frame");
			}
			
			// Each missile is destroyed 5 seconds after it spawns.
			Destroy (obj, 5.0f);
		}
	}
	
	IEnumerator  next_frame(){
		// Hides the flash 0.15 seconds after start and after each shot.
		yield return new WaitForSeconds (0.15f);
		if(obj_effect != null)
		obj_effect.SetActive(false);
	
	}
	void Update () {
		if (Time.time > nextFire && shoot)
		{ 
			oneshoot();
		}
	
	}
}
