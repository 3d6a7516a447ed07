/*
 * Keeps the static coin Amount in step with the PlayerPrefs key player_coins. Start loads it,
 * seeding 100 when the key is missing. Update saves the value and redraws the TextMesh whenever
 * Amount differs from the stored value, so assigning Amount is enough to persist and show a
 * change.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Coins : MonoBehaviour
{
	[NonSerialized]
	public static int Amount = -9999999;

	public TextMesh CoinDisplay;

	public virtual void Start()
	{
		CoinDisplay = (TextMesh)transform.Find("Coin display").GetComponent(typeof(TextMesh));
		Amount = PlayerPrefs.GetInt("player_coins", -9999999);
		// The sentinel default marks a missing key.
		if (Amount == -9999999)
		{
			PlayerPrefs.SetInt("player_coins", 100);
			Amount = 100;
		}
		CoinDisplay.text = (Amount + string.Empty);
	}

	public virtual void Update()
	{
		if (Amount != PlayerPrefs.GetInt("player_coins"))
		{
			PlayerPrefs.SetInt("player_coins", Amount);
			PlayerPrefs.Save();
			CoinDisplay.text = (Amount + string.Empty);
		}
	}

	public virtual void Main()
	{
	}

	public Coins()
	{
	}
}
