/*
 * Declares three named behaviour choices as a serializable enum.
 */
using UnityEngine;

[System.Serializable]
public enum behaviorFunction {
	MoveX, PhysicsMoveUp, PhysicsThrowLeftRight,
}
