/*
 * Staggers three loading balls: on this body's first LoadingFloor contact, spheres two and three
 * launch 0.11 s and 0.22 s later, each with gravity scale 100, zeroed velocity and the 240 upward
 * impulse LoadingBall uses.
 */
using UnityEngine;

public class LoadingDelay : MonoBehaviour {

	public Rigidbody2D rb2D;
	public Rigidbody2D Sphere2;
	public Rigidbody2D Sphere3;

	public bool StartedOtherSpheres = false;

	void Start () {
		rb2D = GetComponent<Rigidbody2D>();
	}
	
	void Update () {
	
	}

	void Sphere2Start() {
		Sphere2.gravityScale = 100f;
		Sphere2.velocity = Vector2.zero;
		Sphere2.AddForce(new Vector2(0f, 240f), ForceMode2D.Impulse);
	}

	void Sphere3Start() {
		Sphere3.gravityScale = 100f;
		Sphere3.velocity = Vector2.zero;
		Sphere3.AddForce(new Vector2(0f, 240f), ForceMode2D.Impulse);
	}

	void OnTriggerEnter2D(Collider2D pCollider) {
		if(pCollider.tag == "LoadingFloor") {
			Debug.Log(Time.time);
			// Only the first floor contact schedules the launches, because this class never clears
			// the flag.
			if(!StartedOtherSpheres) {
				StartedOtherSpheres = true;
				Invoke("Sphere2Start", 0.11f);
				Invoke("Sphere3Start", 0.22f);
			}
		}
	}
}
