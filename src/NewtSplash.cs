/*
 * Fades a splash out in two stages once it has stayed opaque for TimeOpaque seconds and MapReady
 * has been called, in either order. Stage one fades this object's Graphic over TimeFading1 seconds
 * and deactivates ToDeactivate. Stage two fades Background over TimeFading2 seconds and then sets
 * the static SplashEnded flag. With _noFading set, only stage one is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simple script controlling the splash prefab's fading
/// </summary>
public class NewtSplash : MonoBehaviour
{
	//Variables
	public static bool	SplashEnded = false;

	public float	TimeOpaque;
	public float	TimeFading1;
	public float	TimeFading2;

	public float	_begin;
	public float	_curAlpha;
	public float	_curTime;
	public float	_fadeBegin1;
	public float	_fadeBegin2;
	public bool		_mapReady;
	public bool		_readyToFade;
	public bool		_fading1;
	public bool		_fading2;
	public bool		_noFading;

	Graphic			_graphic;

	public Graphic	Background;
	public GameObject[] ToDeactivate;


	//Subroutines
	void Start()
	{
		_graphic		= GetComponent<Graphic>();
		_begin			= Time.time;
		_curAlpha		= _graphic.color.a;
	}

	void Update()
	{
		//Check if splash should start fading
		if(Time.time >= _begin + TimeOpaque && !_fading1 && !_fading2 && !SplashEnded)	//We should fade
		{
			// Whichever of Update and MapReady runs second starts the fade, because each one
			// checks the flag the other sets.
			_readyToFade = true;

			if(_mapReady)
			{
				if(_noFading)
				{
					BeginWithoutFading();
				}
				else
				{

				BeginFading();
				}
			}
		}

		//Handle fading
		if(_fading1)
		{
			Debug.Log("FADING");
			// Example: with TimeFading1 = 2, 0.5 s after _fadeBegin1 this is 0.25 and alpha is
			// 0.75; past 1, alpha goes negative for the single frame before the stage ends.
			float	percCompleted = ((Time.time - _fadeBegin1) / TimeFading1);

			Color	newColor = _graphic.color;
			newColor.a = 1 - percCompleted;
			_graphic.color = newColor;

			for(int i = 0; i < ToDeactivate.Length; i++)
			{
				ToDeactivate[i].SetActive(false);
			}

			if(percCompleted >= 1)
			{
				_fading1 = false;

				_fading2 = true;
				// Stage two's clock starts only when stage one completes, so the two fades run
				// back to back.
				_fadeBegin2 = Time.time;
			}
		}

		if(_fading2)
		{
			Debug.Log("FADING");
			float	percCompleted = ((Time.time - _fadeBegin2) / TimeFading2);

			Color	newColor = Background.color;
			newColor.a = 1 - percCompleted;
			Background.color = newColor;

			if(percCompleted >= 1)
			{
				_fading2 = false;

				SplashEnd();
			}
		}
	}

	void BeginWithoutFading()
	{
		// With _fadeBegin1 far in the past, percCompleted exceeds 1 on the first frame, so stage
		// one ends at once and stage two begins.
		_fading1 = true;

		//Smooth begin (hack: f1 is before begin so there'll be no fading)
		_fadeBegin1 = -100;
	}

	void BeginFading()
	{
		_fading1 = true;
		_fadeBegin1 = Time.time;
	}

	public void MapReady()
	{
		Debug.Log("MAP");

		_mapReady = true;

		if(_readyToFade)
		{
			if(_noFading)
			{
				Debug.Log("MAP NO");
				BeginWithoutFading();
			}
			else
			{
				Debug.Log("MAP YES");

				BeginFading();
			}
		}
	}

	void SplashEnd()
	{
		// Once this is set, Update's start condition can no longer hold; because the field is
		// static, it stays set for every instance.
		SplashEnded = true;
	}
}
