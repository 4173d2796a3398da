/*
 * An empty serializable class with no members.
 */
using System;

[Serializable]
public class terrain_class
{
}
