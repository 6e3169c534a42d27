/*
 * One scheduled step: the AutoObject that AutoMaster activates and the delay in seconds it passes.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoEvent
{
    public AutoObject Action;
    public float Delay;
}
