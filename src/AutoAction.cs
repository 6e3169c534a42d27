/*
 * An empty AutoObject subclass that the timed actions below derive from.
 */
using UnityEngine;

public class AutoAction : AutoObject
{
}
