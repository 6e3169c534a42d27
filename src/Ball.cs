/*
 * Drives the ball. A tap calls Move, which fires the ball away from the touch point at a fixed
 * Force. Collisions tagged Vertical and Horizontal score wall hits and track kick-up counts, and a
 * second floor touch without a tap in between calls Game.Reset. Trigger areas mark when the ball
 * may be tapped and reset it when it leaves play. Reset shrinks the ball, moves it to the start
 * point, grows it back and restores gravity across timed Invoke stages, with Resetting blocking a
 * restart. Update also runs the scale animation and catches wall and floor contacts by position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour {
    public SkillShot Game;
    public float Force = 3000f;
    public float ResetCooldown = 0.05f;
    public bool Waiting = true;
    private SpriteRenderer _spriteRenderer;
    public BallEnterTapAreaImpact BallEnterImpact;

    public float LastCollision;

    public bool Tapped;
    public bool Wall;
    public bool Floor;
    public bool Tappable;

    public Impact WallImpact;
    public Impact FloorImpact;
    public AudioSource WallHit;
    public AudioSource FloorHit;

    public int WallHitsInSuccession;
    public int MaxWallHits;

    public Sprite Circle;
    public Sprite Ring;

    public Rigidbody2D _rigidBody2D;
    public int CurrentKickups;
    public int MaxKickups;

    public AlphaChange WallGradient;

    private bool _startIngameTutorial;

    void Start()
    {
        _rigidBody2D = GetComponent<Rigidbody2D>();

        _spriteRenderer = GetComponent<SpriteRenderer>();

        // GameObject.Find needs an active object named BallEnterImpact in the scene when Start
        // runs.
        BallEnterImpact = GameObject.Find("BallEnterImpact").GetComponent<BallEnterTapAreaImpact>();
    }

    public void ChangeToRing()
    {
        _spriteRenderer.sprite = Ring;
    }
    public void ChangeToCircle()
    {
        _spriteRenderer.sprite = Circle;
    }

    void OnTriggerEnter2D(Collider2D pCollider)
    {
        if (pCollider.tag == "TapArea")
        {
            Tappable = true;
            BallEnterImpact.Spawn(transform.position);
        }
        if (pCollider.tag == "DeleteArea")
        {
            Game.Reset();
        }
    }

    void OnTriggerExit2D(Collider2D pCollider)
    {
        // Leaving Bounds calls Game.Reset only when no reset sequence is already under way.
        if (!Resetting)
        {
            if (pCollider.tag == "Bounds")
            {
                Game.Reset();
            }
        }

        if (pCollider.tag == "TapArea")
        {
            Tappable = false;
        }
    }

    public void Move(Vector2 pVec)
    {
        ChangeToRing();
        if (Waiting)
        {
            Waiting = false;
            Game.Begin();
        }
        // Wall and Floor are cleared so the next wall contact scores again and a floor contact
        // counts as the first.
        Tappable = false;
        Tapped = true;
        Wall = false;
        Floor = false;
        CurrentKickups++;
        // Only the direction of pVec matters: (3, 4) becomes (0.6, 0.8) times 3000, a velocity of
        // (1800, 2400).
        _rigidBody2D.velocity = pVec.normalized * Force;
    }

    public void StartIngameTutorial()
    {
        _startIngameTutorial = true;
    }

    private void InternalStartIngameTutorial()
    {
        _rigidBody2D.gravityScale = 0f;
        _rigidBody2D.velocity = Vector2.zero;
    }

    public void OnCollisionStay2D(Collision2D pCollision)
    {
    }

    public void OnCollisionExit2D(Collision2D pCollision)
    {
    }

    public void OnCollisionEnter2D(Collision2D pCollision)
    {
        if (pCollision.collider.tag == "Horizontal")
        {
            // Floor bounces are counted even while the ball is waiting to be tapped.
            Game.TimesBounced++;
        }
        if (!Waiting)
        {
            if (pCollision.collider.tag == "Vertical")
            {
                ColorChangeBackground.Instance.WallHit();
                if (CurrentKickups > MaxKickups)
                {
                    MaxKickups = CurrentKickups;
                }
                CurrentKickups = 0;
                ChangeToCircle();
                // A second wall contact with no tap in between plays the sound and impact but adds
                // no score.
                if (Wall)
                {
                    WallHit.Play();
                    WallImpact.Spawn(pCollision.contacts[0].point);
                    LastCollision = Time.time;
                }
                else
                {
                    WallHit.Play();
                    WallImpact.Spawn(pCollision.contacts[0].point);
                    LastCollision = Time.time;
                    Wall = true;
                    Game.AddScore(1);
                    // This counts only the first wall contact after each tap; the floor branch
                    // below keeps the best run in MaxWallHits and clears the count.
                    WallHitsInSuccession++;
                }
            }
            if (pCollision.collider.tag == "Horizontal")
            {
                if (CurrentKickups > MaxKickups)
                {
                    MaxKickups = CurrentKickups;
                }
                CurrentKickups = 0;
                if (MaxWallHits < WallHitsInSuccession)
                {
                    MaxWallHits = WallHitsInSuccession;
                }
                WallHitsInSuccession = 0;

                // Floor stays set until Move clears it, so a second floor contact before the next
                // tap resets the round.
                if (Floor)
                {
                    Game.Reset();
                }
                else
                {
                    FloorHit.Play();
                    FloorImpact.Spawn(pCollision.contacts[0].point);
                    LastCollision = Time.time;
                    Floor = true;
                }
            }
        }
    }

    public bool Resetting;
    public void Reset()
    {
        if (!Resetting)
        {
            WallHitsInSuccession = 0;

            // The trail is turned off during the reset so the jump to the start point draws no
            // streak.
            GetComponent<TrailRenderer>().enabled = false;
            Resetting = true;

            Scaling = true;
            TargetScale = 0f;
            // At 4 per second, a scale of 1 reaches 0 in 0.25 seconds, the same as the delay
            // before Reset2.
            ScaleSpeed = 4f;

            _rigidBody2D.velocity = Vector2.zero;
            _rigidBody2D.gravityScale = 0f;

            // Reset2 and Reset3 are found by name through Invoke, so renaming them breaks the
            // sequence.
            Invoke("Reset2", 0.25f);
        }
    }

    private void Reset2()
    {
        transform.position = new Vector3(-125f, 50f, 0f);
        Scaling = true;
        TargetScale = 1f;

        Invoke("Reset3", 0.25f);
    }

    private void Reset3()
    {
        Tappable = true;
        Tapped = false;
        Wall = false;
        Floor = false;
        Waiting = true;
        // Gravity comes back only here, after the ball has grown back, and Waiting makes the next
        // tap call Game.Begin again.
        _rigidBody2D.gravityScale = 450f;
        Resetting = false;
        GetComponent<TrailRenderer>().enabled = true;
    }

    public Vector2 ToMove;
    public float Speed;
    public Vector2 MoveLeft;
    public void Move()
    {
        MoveLeft = ToMove;
        _rigidBody2D.velocity = new Vector2(-Speed, 0f);
        // The x velocity is cleared after distance over speed; a ToMove of length 200 at Speed 400
        // stops after 0.5 seconds, with y left to gravity.
        Invoke("VoidVel", ToMove.magnitude / Speed);
    }

    private void VoidVel()
    {
        _rigidBody2D.velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
    }

    void ActivateCollider()
    {
        GetComponent<CircleCollider2D>().enabled = true;
    }
    bool Moving;
    public bool Scaling;
    public float TargetScale;
    public float ScaleSpeed;
    void Update()
    {
        if (_startIngameTutorial)
        {
            // The freeze waits until the ball has risen to y -40, then sets gravity and velocity
            // to zero.
            if (transform.position.y >= -40f)
            {
                _startIngameTutorial = false;
                InternalStartIngameTutorial();
            }
        }
        if (Scaling)
        {
            float dist = TargetScale - transform.localScale.x;
            // Mathf.Sign returns 1 for 0, so a scale already at the target steps past it and is
            // snapped back on the same frame.
            float signum = Mathf.Sign(dist);
            float add = signum * ScaleSpeed * Time.deltaTime;
            float newScale = transform.localScale.x;
            newScale += add;
            transform.localScale = new Vector3(newScale, newScale, newScale);
            dist = TargetScale - transform.localScale.x;
            // A sign change means this step crossed TargetScale, so the scale is set exactly to it
            // and scaling stops.
            if (Mathf.Sign(dist) != signum)
            {
                Scaling = false;
                newScale = TargetScale;
                transform.localScale = new Vector3(newScale, newScale, newScale);
            }
        }

        if (Moving)
        {
            Vector2 deltaVec = MoveLeft.normalized * Speed * Time.deltaTime;
            if (deltaVec.magnitude >= MoveLeft.magnitude)
            {
                _rigidBody2D.MovePosition(GetComponent<Rigidbody2D>().position + MoveLeft);
                Moving = false;
            }
            else
            {
                _rigidBody2D.MovePosition(GetComponent<Rigidbody2D>().position + deltaVec);
                MoveLeft -= deltaVec;
            }
        }
        else
        {
            if (!Wall)
            {
                // When the ball is past x 500 and already heading left without Wall set, it is
                // treated as having hit the wall: it scores 1 and shows the impact 40 units to its
                // right.
                if (_rigidBody2D.velocity.x < 0f)
                {
                    if (transform.position.x >= 500f)
                    {
                        Wall = true;
                        Game.AddScore(1);

                        WallImpact.Spawn(transform.position + new Vector3(40f, 0f, 0f));
                        WallHit.Play();
                    }

                }
            }
            if (!Floor)
            {
                // In the same way, rising while at x 500 or more and y -470 or less sets Floor and
                // shows the floor impact 40 units below, without touching the kick-up counts.
                if (_rigidBody2D.velocity.y > 0f)
                {
                    if (transform.position.x >= 500f)
                    {
                        if (transform.position.y <= -470f)
                        {
                            Floor = true;
                            FloorImpact.Spawn(transform.position + new Vector3(0f, -40f, 0f));
                            FloorHit.Play();
                        }
                    }
                }
            }
        }
    }

    public void SlowReset()
    {
        if (!Resetting)
        {
            GetComponent<TrailRenderer>().enabled = false;
            Resetting = true;

            Scaling = true;
            TargetScale = 0f;
            ScaleSpeed = 4f;

            _rigidBody2D.velocity = Vector2.zero;
            _rigidBody2D.gravityScale = 0f;

            // SlowReset waits 1.5 seconds before Reset2, so the ball stays shrunk for about 1.25
            // seconds, and it keeps WallHitsInSuccession.
            Invoke("Reset2", 1.5f);
        }
    }
}
