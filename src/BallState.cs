/*
 * Declares BallState, an enum whose only member is Tapped.
 */
using System;
using UnityEngine;

public enum BallState
{
    Tapped
}
