/*
 * Recolors the attached GUITexture randomly about every 0.1 seconds, doing nothing if no
 * GUITexture was found at start.
 */
using UnityEngine;

public class RandomizeColor : MonoBehaviour {
	private GUITexture me;
	private float count;
	
	void Start(){
		me = this.gameObject.GetComponent<GUITexture>();
	}
	
	
	void Update () 
	{
		if(me != null){
			count+=Time.deltaTime;
			if(count>0.1F){
				count=0;
				// Each channel stays between 0.1 and 0.9; this constructor sets alpha to 1.
				me.color = new Color(Random.Range(0.1f,0.9f), Random.Range(0.1f,0.9f), Random.Range(0.1f,0.9f));
			}
		}
	}
}
