/*
 * Animates the material float _Value from 0 to 1 after SetShow(true), then disables the collider,
 * and forwards trigger entries to OnTriggerEnterEvent subscribers.
 */
using UnityEngine;

public class LightShow : MonoBehaviour {
	
	
	public delegate void OnTriggerEnterDelegate(Collider Other);
	public event OnTriggerEnterDelegate OnTriggerEnterEvent;
	
	public GameObject show;
	public bool isShow=false;
	public float showIndext=0;
	
	public Material showMaterial;
	public Collider collider;
	void Start () {
		showMaterial=GetComponent <MeshRenderer>().material;
		
		collider=GetComponent <Collider>();
	}
	
	void Update () {
		// At twice deltaTime, showIndext passes 1 after about half a second, which resets it to 0
		// and ends the show.
		if(isShow)
		showIndext+=Time.deltaTime*2;
		if(showIndext>1){
			showIndext=0;
			isShow=false;
			collider.enabled=false;
		}
		
		showMaterial.SetFloat("_Value",showIndext);
	}
	
	public void SetShow(bool State){
		isShow=State;
		showIndext=0;
		collider.enabled=State;
	}
	
	void OnTriggerEnter(Collider Other){
		if(OnTriggerEnterEvent!=null)
		OnTriggerEnterEvent(Other);
	}
}
