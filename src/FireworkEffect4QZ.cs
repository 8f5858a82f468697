/*
 * A firework effect that adds nothing and inherits all base behaviour unchanged.
 */
using UnityEngine;

public class FireworkEffect4QZ : FireworkEffectBase
{
}
