/*
 * Opens and closes the tutorial overlay on button presses. Opening tells the SkillShot game to
 * start its tutorial and switches to the pulsing sprite; 0.25 s later it disables HighScore
 * buttons, shows the tutorial object, slides the three frames in half a second apart and activates
 * the three AutoMasters in staggered order. Closing slides the frames back and resets the masters,
 * then 0.25 s later hides the object and re-enables HighScore buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clicking the tutotial button toggles
/// the tutorial UI
/// </summary>
public class TutorialButton : MonoBehaviour
{

    public SkillShot Game;//Referene to ball game
    public AutoMaster Master1;//Master of the window to show
    public AutoMaster Master2;
    public AutoMaster Master3;
    public GameObject TutorialGO;//tutorial object

    public Moving Frame1;
    public Moving Frame2;
    public Moving Frame3;

    public RotateIndef Rot;

    public Sprite Sprite1;//Unaltered
    public Sprite Sprite2;//Button pulsating

    Image _image;

    bool _tutorialShown;
    float _cooldown = 0f;

	// Use this for initialization
	void Start ()
    {
        _image = GetComponent<Image>();
	}

    //Called by the button to show tutorial
    public void Tutorial()
    {
        // Presses within 0.8 s of the last accepted press are ignored; e.g. after a press accepted
        // at 10.0, the next one counts from 10.8.
        if (Time.time >= _cooldown + 0.8f)
        {
            Game.AddButtonCooldown(0.5f);
            _cooldown = Time.time;

            if (!_tutorialShown)
            {
                _tutorialShown = true;
                Game.StartTutorial();
                Game.Tutorial = true;
                _image.sprite = Sprite2;

                // Invoke finds methods by name string, so renaming TutActivate or TutDeactivate
                // breaks these calls without a compile error.
                Invoke("TutActivate", 0.25f);
            }
            else
            {
                _tutorialShown = false;
                Game.EndTutorial();

                Frame1.MoveBackward();
                Frame2.MoveBackward();
                Frame3.MoveBackward();

                Master1.Reset();
                Master2.Reset();
                Master3.Reset();

                Invoke("TutDeactivate", 0.25f);
                Game.Tutorial = false;

                _image.sprite = Sprite1;
            }
        }
    }

    void TutActivate()
    {
        // The branches differ only in master order: when flipped, Master3 activates first and
        // Master1 last.
        if (Game.Flipped)
        {
            HighScore.DisableButtons();
            TutorialGO.SetActive(true);

            Frame1.MoveForward();
            Frame2.MoveForwardDelay(0.5f);
            Frame3.MoveForwardDelay(1f);

            Master3.Activate(0.6f);
            Master2.Activate(1.1f);
            Master1.Activate(1.6f);
        }
        else
        {
            HighScore.DisableButtons();
            TutorialGO.SetActive(true);

            Frame1.MoveForward();
            Frame2.MoveForwardDelay(0.5f);
            Frame3.MoveForwardDelay(1f);

            Master1.Activate(0.6f);
            Master2.Activate(1.1f);
            Master3.Activate(1.6f);
        }
    }

    void TutDeactivate()
    {
        HighScore.EnableButtons(0.35f);
        TutorialGO.SetActive(false);
    }

    void EndRot()
    {
        Rot.EndRotating();
    }
}
