/*
 * Bit-flag transition types, so several can be combined in one value.
 */
using System;


[Flags]
public enum TransitionTypeEnum
{
    GroupFade = (1 << 0),
    Herp = (1 << 1),
    BackgroundFade = (1 << 2),
    Scale = (1 << 3)
}
