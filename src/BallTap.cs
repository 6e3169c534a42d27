/*
 * Turns touches into ball kicks. On the intro screen, a click or a new touch starts the game. In
 * play, a new touch inside a fixed world rectangle spawns one of two alternating tap impacts and
 * pushes the ball away from the touch point, but only while the ball is tappable and no reset or
 * cooldown blocks it.
 */
using UnityEngine;

public class BallTap : MonoBehaviour
{
    public SkillShot Game;
    public Ball Ball;

    void Start()
    {
        TapImpact = new CanvasImpact[2];
        TapImpact[0] = GameObject.Find("TapImpact1").GetComponent<CanvasImpact>();
        TapImpact[1] = GameObject.Find("TapImpact2").GetComponent<CanvasImpact>();
    }

    private void SpawnImpact(Vector2 pPos)
    {
        // The post-increment uses the current slot and then wraps at 2, giving 0, 1, 0, 1.
        TapImpact[_curImpact++].Spawn(pPos);
        if (_curImpact == 2)
        {
            _curImpact = 0;
        }
    }

    private bool _touchReset;
    private int _curImpact;

    public CanvasImpact[] TapImpact = new CanvasImpact[2];

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0)
        {
            // _touchReset is set only when no finger is down, so each touch must be lifted before
            // another counts.
            _touchReset = true;
        }
        if (!Game.Paused)
        {
            if (SkillShot.IntroScreen && NewtSplash.SplashEnded)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Game.StartGame();
                }

                if (_touchReset && Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        _touchReset = false;
                        SkillShot.IntroScreen = false;
                        Game.StartGame();
                    }
                }
            }
            else
            {
                if (Ball.Tappable && !Ball.Resetting && !GameButtons.JustFlipped && Time.time > GameButtons.StartCooldown && _touchReset && Input.touchCount > 0)
                {
                    // The flag is used up even when the first touch is not in its Began phase.
                    _touchReset = false;
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        Vector2 pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                        if (pos.x > -900f && pos.x < -100f && pos.y > -580f && pos.y < 420f)
                        {
                            SpawnImpact(pos);
                            // The vector runs from the touch to the ball, so the ball is pushed
                            // away; a touch at (-300, -200) with the ball at (-125, 50) gives
                            // (175, 250).
                            Vector2 moveVec = new Vector2(Ball.transform.position.x, Ball.transform.position.y) - pos;
                            Ball.Move(moveVec);
                        }
                    }
                }
            }
        }
    }
}
