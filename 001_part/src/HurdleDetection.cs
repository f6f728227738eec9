/*
 * Keeps the player's health as a static value that a UI bar follows each frame. Any collision
 * except with Street or GPlane costs 3 health and can play a crash sound and vibrate. At 0 health
 * or below it calls GamePlayController.Crashed. Touching a Civilian calls Failed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class HurdleDetection : MonoBehaviour {
	
	public Image healthBar;
	int truckNo;
	public AudioClip crashS;
	
	private float timeInHours, distanceTravelled;

	public static int health = 100;
	int maxHealth = 100;
	void Start() {
		health = maxHealth;
	}
	
	void Update() {
		
		// For example, 97 health out of 100 fills the bar to 0.97.
		healthBar.fillAmount = (float)health / maxHealth;
	}
	public void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag != "Street" && col.gameObject.tag != "GPlane") 
		{
			
			if (col.transform != this.transform && col.contacts.Length != 0)
			{
				
				GetComponent<AudioSource>().PlayOneShot(crashS);
				Handheld.Vibrate();
			}
			
			Hit (3);
			StartCoroutine (WWait());
		}
		
		if (col.gameObject.tag == "Civilian") {
			
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController> ().Failed ();
		}
	}
	public void OnCollisionExit (Collision col) {
		
		if (col.gameObject.tag != "Street" && col.gameObject.tag != "Passenger" && col.gameObject.tag != "GPlane") {
			
			Debug.Log ("OnExit " + col.gameObject.name);
		}
		
	}
	
	IEnumerator WWait() {
		yield return new WaitForSeconds(1f);
		
	}
	
	
	public void OnRefreshBtn() {
		
		// Lifts the car 3 units straight up from where it is.
		this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + 3.0f, this.transform.position.z);
		
	}
	public void Hit(int damage) {
		
		health -= damage;
		if (health <= 0) {
			
			GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController> ().Crashed ();
		}
	}
}
