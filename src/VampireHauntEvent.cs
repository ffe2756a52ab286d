/*
 * Vampire event whose sustain is the number of vampires: Generate sets 1 before day 15 and 1 to 3
 * after, and each ApplyDamage turns villagers into vampires and sets the new count, scaled by
 * koef.
 */
using UnityEngine;

public class VampireHauntEvent : MonoBehaviour {

	public static int sustain;
	public int hunger;
	public int transVill;
	public GameObject[] particles;
    private static string[] information = { "A strangly humanly figure has managed to escape the town ranger.", "Smell of death is spreading around the city." };

    void Start () {
		sustain = 0;
		hunger = 0;
		transVill = 0;
		particles [0].SetActive (false);
		particles [1].SetActive (false);
		particles [2].SetActive (false);
	}

	public void Generate(){
		if (BaseClass.day < 15) {
			sustain = 1;
		} else {
			// (int)Range(1.7f, 3.7f) truncates to 1, 2 or 3.
			sustain = (int)(Random.Range (1.7f, 3.7f));
		}
		int particleChoice = (int)(Random.Range (0f, 1.9f));
		particles [particleChoice].SetActive (true);
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 1.9f))];
        Debug.Log (sustain.ToString ());
	}


	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-1);
				sustain = 0;
				particles [0].SetActive (false);
				particles [1].SetActive (false);
				particles [2].SetActive (false);				
			}
		}
	}

	public void ApplyDamage(int koef){
		hunger = (int)(Random.Range (10f, 50.9f));

		// Always above sustain, since the product is at least sustain: sustain 2 and hunger 30
		// give (int)(2.6 + 0.5) + 1 = 4, so 2 villagers are lost and koef 1 leaves 4 vampires.
		transVill = (int)((1 + hunger / 100f) * sustain + 0.5f)+1;
		if (transVill > sustain) {
			BaseClass.RemoveVillager (transVill - sustain);
		}
		Debug.Log (transVill);
		// koef 0 sets sustain to 0, and the event ends without the believer that DecreaseSustain
		// grants, its particles hidden as there.
		sustain = transVill * koef;
		if (sustain == 0) {
			particles [0].SetActive (false);
			particles [1].SetActive (false);
			particles [2].SetActive (false);
		}
		RuneUI.eventsStrings [3] = "Vampires went on rampage and bit and icreased their numbers!";
	}
}
