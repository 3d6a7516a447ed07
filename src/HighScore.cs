/*
 * Shows and stores the best and latest scores for each level in PlayerPrefs, under keys such as
 * "HighScore-Level-" followed by ThrowingController.Level. Start fills this object's TextMesh with
 * the best score and the RecentScore object's TextMesh with the latest, writing 0 for a missing or
 * non-positive value. NewScore is a coroutine that records a finished score and updates both
 * displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HighScore : MonoBehaviour
{
	public GameObject RecentScore;

	public virtual void Start()
	{
		// GetInt returns 0 for a missing key, so a missing key and a stored 0 both show "0" and
		// write 0 back.
		if (PlayerPrefs.GetInt("HighScore" + "-Level-" + ThrowingController.Level) > 0)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = System.Convert.ToString(PlayerPrefs.GetInt("HighScore" + "-Level-" + ThrowingController.Level));
		}
		else
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "0";
			PlayerPrefs.SetInt("HighScore" + "-Level-" + ThrowingController.Level, 0);
		}
		if (PlayerPrefs.GetInt("RecentScore" + "-Level-" + ThrowingController.Level) > 0)
		{
			((TextMesh)RecentScore.GetComponent(typeof(TextMesh))).text = System.Convert.ToString(PlayerPrefs.GetInt("RecentScore" + "-Level-" + ThrowingController.Level));
		}
		else
		{
			((TextMesh)RecentScore.GetComponent(typeof(TextMesh))).text = "0";
			PlayerPrefs.SetInt("RecentScore" + "-Level-" + ThrowingController.Level, 0);
		}
	}

	public virtual IEnumerator NewScore(int score)
	{
		// Only a strictly greater score counts. For example, a best of 120 and a score of 120 take
		// the else branch, which updates only the recent score.
		if (PlayerPrefs.GetInt("HighScore" + "-Level-" + ThrowingController.Level) < score)
		{
			PlayerPrefs.SetInt("HighScore" + "-Level-" + ThrowingController.Level, score);
			PlayerPrefs.SetInt("RecentScore" + "-Level-" + ThrowingController.Level, score);
			((TextMesh)GetComponent(typeof(TextMesh))).text = "Highscore!";
			((TextMesh)RecentScore.GetComponent(typeof(TextMesh))).text = System.Convert.ToString(score);
			((ParticleSystem)GameObject.Find("Confette").GetComponent(typeof(ParticleSystem))).Play(true);
			// "Highscore!" and the particles of the object named Confette show for one second
			// before the label changes to the number.
			yield return new WaitForSeconds(1);
			((TextMesh)GetComponent(typeof(TextMesh))).text = System.Convert.ToString(score);
		}
		else
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = System.Convert.ToString(PlayerPrefs.GetInt("HighScore" + "-Level-" + ThrowingController.Level));
			PlayerPrefs.SetInt("RecentScore" + "-Level-" + ThrowingController.Level, score);
			((TextMesh)RecentScore.GetComponent(typeof(TextMesh))).text = System.Convert.ToString(PlayerPrefs.GetInt("RecentScore" + "-Level-" + ThrowingController.Level));
		}
	}

	public virtual void Main()
	{
	}

	public HighScore()
	{
	}
}
