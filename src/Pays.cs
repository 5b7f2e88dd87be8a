using UnityEngine;
using System.Collections.Generic;
using Lexic;

[ExecuteInEditMode]
public class Pays : MonoBehaviour {
	public string[] city;
	public string country;
	public Sprite flag;
	/// <summary>
	/// Holds the city transforms that the map camera gathers for selection.
	/// </summary>
	public List<Transform> obj_city;
	NameGenerator namegen;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
