/*
 * Keeps a draw pile, a discard pile and a hand. Drawing pops a card from the pile into the hand,
 * and discarding takes it out of the hand and onto the discard pile. Reset discards the whole
 * hand, moves all discards back onto the pile and shuffles. Callbacks report each draw and
 * discard, and wild jokers can be drawn without touching the pile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Deck {
  [NonSerialized] public OnDraw OnDeckDraw;
  [NonSerialized] public OnDiscard OnDeckDiscard;

  public Stack<Card> cards     = new Stack<Card>();
  public Stack<Card> discards  = new Stack<Card>();
  public List<Card>  hand      = new List<Card>();

  public Deck(bool shuffle = false) {
    // Builds one card for each suit and value pair plus three jokers, all flagged as belonging to
    // the deck.
    _init();
    if (shuffle) {
      Shuffle();
    }
  }

  private static System.Random random = new System.Random();

  private void _init() {
    foreach (CardSuit suit in Enum.GetValues(typeof(CardSuit))) {
      foreach (CardValue value in Enum.GetValues(typeof(CardValue))) {
        cards.Push(new Card(suit, value));
      }
    }

    cards.Push(Card.NewJoker());
    cards.Push(Card.NewJoker());
    cards.Push(Card.NewJoker());

    // Inform cards they are part of the deck
    foreach (Card card in cards) {
      card.HasDeck = true;
    }
  }

  public void Shuffle() {
    // Sorting by random keys reorders the cards; the new stack pushes the list in order, so the
    // list's last card ends up on top.
    cards = new Stack<Card>(cards.OrderBy(a => random.Next()).ToList());
  }

  public bool HasCards() {
    return cards.Count > 0;
  }

  private void onDraw(Card card) {
    hand.Add(card);
    if (OnDeckDraw != null) {
      OnDeckDraw(card);
    }
  }

  private void onDiscard(Card card) {
    // Jokers all equal each other, so the card leaves the hand by reference.
    hand.RemoveAll(x => ReferenceEquals(x, card));
    if (OnDeckDiscard != null) {
      OnDeckDiscard(card);
    }
  }

  public Card Draw(Draw draw) {
    // This is checked before the empty test, so a wild can be drawn even from an empty pile, and a
    // WildChance of 1 always gives one.
    if (UnityEngine.Random.value <= draw.WildChance) {
      // Return WILD joker card
      Card wild = Card.NewJoker();
      onDraw(wild);
      return wild;
    }

    if (!HasCards()) {
      if (draw.AutoReset) {
        Reset();
      } else {
        // Null means the pile is empty and no reset was allowed.
        return null;
      }
    }

    Card card = cards.Pop();

    onDraw(card);

    return card;
  }

  public void Discard(Card card) {
    if (card.HasDeck) {
      discards.Push(card);
    }

    onDiscard(card);
  }

  public void Reset() {
    while (hand.Count > 0) {
      // Each Discard removes that card from hand, so the loop ends once the hand is empty.
      Discard(hand.Last());
    }

    while (discards.Count > 0) {
      cards.Push(discards.Pop());
    }

    Shuffle();
  }

  public List<Card> GetHand() {
    return hand;
  }

  public List<Card> DebugCards() {
    return cards.ToList();
  }

  public List<Card> DebugDiscards() {
    return discards.ToList();
  }

  public delegate void OnDraw(Card card);
  public delegate void OnDiscard(Card card);
}
