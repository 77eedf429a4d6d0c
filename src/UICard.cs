using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card of the hand: its face on this object's Image. A tapped card is drawn again on the
/// next draw; a green one is part of the best hand.
/// </summary>
public class UICard : MonoBehaviour
{
	public delegate void TapHandler();
	public delegate bool CanTapHandler();

	public TapHandler OnTapped;
	public CanTapHandler OnCanTap;

	private static Dictionary<string, Sprite> faces;

	private Card card = new Card();
	private bool green;

	public bool Tapped { get; private set; }

	/// <summary>
	/// Loads the card faces once; each is named as its card, e.g. "Ace of Spades" or "Joker".
	/// </summary>
	public static void InitSprites()
	{
		if (faces != null)
			return;

		faces = new Dictionary<string, Sprite>();
		foreach (var sprite in Resources.LoadAll<Sprite>("Cards"))
			faces[sprite.name] = sprite;
	}

	public bool Green
	{
		get { return green; }
		set
		{
			green = value;
			GetComponent<Image>().color = value ? Color.green : Color.white;
		}
	}

	public Card GetCard()
	{
		return card;
	}

	public void SetCard(Card card)
	{
		this.card = card;
		GetComponent<Image>().sprite = faces[card.ToString()];
	}

	public void Tap()
	{
		Tapped = !Tapped;
	}

	public void Reset()
	{
		Tapped = false;
		Green = false;
	}

	/// <summary>
	/// The card's button: taps it when the hand allows.
	/// </summary>
	public void OnClick()
	{
		if (OnCanTap != null && OnCanTap())
		{
			Tap();
			OnTapped();
		}
	}
}
