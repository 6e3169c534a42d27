/*
 * On entering a LoadingFloor trigger the ball is set 58 units above the floor, its velocity is
 * zeroed and an upward impulse of 240 is applied, so every hop has the same height.
 */
using UnityEngine;

public class LoadingBall : MonoBehaviour {

	public Rigidbody2D rb2D;

	void Start () {
		rb2D = GetComponent<Rigidbody2D>();
	}

	void Update () {

	}

	void OnTriggerEnter2D(Collider2D pCollider) {
		if(pCollider.tag == "LoadingFloor") {
			Debug.Log(Time.time);
			Vector3 pos = transform.position;
			pos.y = pCollider.transform.position.y+58f;
			transform.position = pos;
			rb2D.velocity = Vector2.zero;
			rb2D.AddForce(new Vector2(0f, 240f), ForceMode2D.Impulse);
		}
	}
}
