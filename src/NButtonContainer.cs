/*
 * Turns a single touch into clicks on the hit areas in Buttons. Each frame, input is checked only
 * when buttons are enabled, the game is not paused (or WorkWhenPaused is set) and Time.time has
 * reached Cooldown. A touch that has just begun is then mapped into world space and tested against
 * every button, and each button it hits starts all of its click events, so overlapping buttons all
 * fire. The delay overloads schedule the plain Enable and Disable methods through Invoke.
 */
using UnityEngine;

public class NButtonContainer : MonoBehaviour {

	public NButton[] Buttons;

	[System.Serializable]
	public delegate void Funct();

	public Funct OnClick;
	public bool WorkWhenPaused = false;

	public bool ButtonsEnabled = true;
	public float Cooldown;

	/// <summary>
	/// Shared by all containers: a button ignores touches for 0.2 s after it fires.
	/// </summary>
	private static float ButtonCooldown = 0.2f;

	public void EnableButtons(float pDelay) {
		Debug.Log("ENABLE");
		Invoke("EnableButtons", pDelay);
	}

	public void EnableButtons() {
		Debug.Log("ENABLE");
		ButtonsEnabled = true;
	}

	public void DisableButtons(float pDelay) {
		Invoke("DisableButtons", pDelay);
	}

	public void DisableButtons() {
		ButtonsEnabled = false;
	}

	public void ROFL() {

	}

	void Start () {
		
	}
	
	void Update () {
		if(ButtonsEnabled) {
			if(!SkillShot.Instance.Paused || WorkWhenPaused) {
					// Cooldown is compared with Time.time, so it holds an absolute time, not a
					// duration.
					if(Time.time >= Cooldown) {
						if(Input.touchCount == 1) {
							if(Input.GetTouch(0).phase == TouchPhase.Began) {
							Vector2 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
							for(int i = 0; i < Buttons.Length; i ++) {
								NButton button = Buttons[i];

								if(Time.time >= button.LastClick+NButtonContainer.ButtonCooldown) {
									switch(button.Type) {
									case ButtonType.Circle:
										// The touch point has z 0, so any z on the container adds
										// to this distance.
										if(Vector3.Distance(pos, transform.position+(new Vector3(button.X, button.Y, 0f))) < button.Width) {
											for(int j = 0; j < button.ClickEvents.Length;j++) {
												NClickEvent evt = button.ClickEvents[j];
												evt.Behavior.StartCoroutine(evt.Function, evt.Parameter);
												button.LastClick = Time.time;
											}
										}
										break;
									case ButtonType.Rect:
										// The rect is centred on the offset: X 0 with Width 100
										// spans 50 on either side of the container.
										Rect rec = new Rect(transform.position.x+button.X-(button.Width/2f), transform.position.y+button.Y-(button.Height/2f), button.Width, button.Height);
										if(rec.Contains(pos)) {
											for(int j = 0; j < button.ClickEvents.Length;j++) {
												NClickEvent evt = button.ClickEvents[j];
												evt.Behavior.StartCoroutine(evt.Function, evt.Parameter);
												button.LastClick = Time.time;
											}
										}
										break;
									}
								}
							}
						}
					}
				}
			}
		}
	}

	void OnDrawGizmosSelected() {
		Gizmos.color = new Color(1f, 0f, 0f, 0.5f);
		for(int i = 0; i < Buttons.Length; i ++) {
			NButton button = Buttons[i];

			switch(button.Type) {
			case ButtonType.Circle:
				Gizmos.DrawSphere(transform.position+(new Vector3(button.X, button.Y, 0f)), button.Width);
				break;
			case ButtonType.Rect:
				Gizmos.DrawCube(transform.position+(new Vector3(button.X, button.Y, 0f)), new Vector3(button.Width, button.Height, 1f));
				break;
			}
		}
	}
}
