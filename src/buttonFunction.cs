/*
 * Declares seven named button actions, Empty first, as a serializable enum.
 */
using UnityEngine;

[System.Serializable]
public enum buttonFunction {Empty, LoadLevel, QuitGame, SetLevel, OpenShop, CloseShop, HighScores}
