/*
 * Holds inspector-set button arrays for showing and buying runes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BuyClass : MonoBehaviour {
	const int RUNES = 3;
	public Button[] showRune;
	public Button[] buyRuneBtn;
}
