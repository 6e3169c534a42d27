/*
 * After Pitch is called, lowers an AudioSource's pitch by Speed per second each frame until it
 * reaches Limit, where it is pinned and the descent stops.
 */
using UnityEngine;

public class AudioPitchDown : MonoBehaviour {
    public AudioSource Source;
    public float Speed;
    public float Limit;
    public bool Pitching;

    public void Pitch()
    {
        Pitching = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Pitching)
        {
            Source.pitch -= Speed * Time.deltaTime;
            if (Source.pitch <= Limit)
            {
                Source.pitch = Limit;
                Pitching = false;
            }
        }
    }
}
