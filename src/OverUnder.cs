using UnityEngine;

/// <summary>
/// Deck of card images.
/// </summary>
public class OverUnder : MonoBehaviour
{
	/// <summary>
	/// Indexed directly by getCardFace, so an index outside 0..length-1 throws.
	/// </summary>
	public Sprite[] cardFace; //Images of card
	public Sprite cardBack; //Back of card Image
		
	/// <summary>
	/// returns the back card
	/// </summary>
	/// <returns>The card back.</returns>
	public Sprite getCardBack () {
		return cardBack;
	}

	/// <summary>
	/// return the face of a card based in i
	/// </summary>
	/// <returns>The card face.</returns>
	/// <param name="i">The index.</param>
	public Sprite getCardFace (int i) {
		return cardFace[i];
	}
}
