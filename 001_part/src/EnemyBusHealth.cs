using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyBusHealth : MonoBehaviour {
	bool	once;
	public Image healthBar;

	private int health = 100;
	private int maxHealth = 100; 
	// Use this for initialization
	void Start () {
		once = true;
	}
	
	// Update is called once per frame
	void Update () {


		// Roll is zeroed every frame, and Smothup later also clears pitch.
		transform.rotation = Quaternion.Euler (transform.eulerAngles.x, transform.eulerAngles.y, 0);
	}


	void OnCollisionEnter(Collision col)
	{
		// once blocks repeat hits until AllowNextHit resets it 0.5 s later.
		if (col.collider.tag == "Player" && once) {
			Hit (15);
			StartCoroutine ("Smothup", 0.2f );
			StartCoroutine (AllowNextHit ());
			once = false;}
	
	  
	}
	void OnTriggerEnter(Collider col)
	{
		if (transform.tag == "Traffic") {
		
		
		}
		
	}

	void OnTriggerExit(Collider col)
	{
		if (transform.tag == "Traffic") {
			if(col.gameObject.tag == "Player")
			{
			}
			
		}
		
	}
	IEnumerator AllowNextHit()
	{
		yield return new WaitForSeconds (0.5f);
		once = true;
		}
	public void Hit(int damage) 
	{
		health = health - damage;  
		// Two hits take health from 100 to 70, so the bar fills to 0.7.
		healthBar.fillAmount = (float)health / maxHealth ;
		if (health <= 0 && health + damage > 0)
		{
			transform.GetComponent<hoMove>().StopAllCoroutines();
			StartCoroutine(PayWreckReward());
		}
	}

	IEnumerator Smothup  ( float t )
	{
		yield return new WaitForSeconds(t);
		transform.rotation = Quaternion.Euler (0,transform.eulerAngles.y,0);
		}
	/// <summary>
	/// Cash is paid once, 2 seconds after health reaches zero.
	/// </summary>
	IEnumerator PayWreckReward()
	{
		yield return new WaitForSeconds (2f);
		PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash") + 100);
			
	}
}
