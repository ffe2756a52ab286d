/*
 * Heretics event with stacking sustain: each Generate adds 3 or 5, the rune removes 2 per cycle,
 * and while any remain, ApplyDamage takes one believer per cycle whatever their number.
 */
using UnityEngine;

public class HereticsOfArcaEvent : MonoBehaviour {

	public static int sustain;
	public GameObject particle;

    private static string[] information = { "A strange humanly figure has managed to escape the town ranger.",
                                            "Dark magic! Rituals have been practised.The work of Arca Agents." };

    void Start () {
		sustain = 0;
		particle.SetActive (false);
	}

	public void Generate(int heretic){
		sustain+= heretic;
		particle.SetActive (true);
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 1.9f))];
        Debug.Log (sustain.ToString ());
	}

	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			// Clearing every heretic returns one believer through negative damage.
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-1);
				particle.SetActive (false);
				sustain = 0;
			}
		}
	}

	public void ApplyDamage(){
		BaseClass.RemoveBeliever (1);
	}
}
