/*
 * Declares four named spawn-position choices as a serializable enum.
 */
using UnityEngine;

[System.Serializable]
public enum Spawning {AroundTheScreen, OutsideScreenAlongRightEdge, OutsideScreenOnGroundLeftRight, OutsideScreenBelow}
