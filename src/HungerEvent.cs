/*
 * Hunger event: Generate sets sustain to 1 rather than adding, so repeats do not stack;
 * ApplyDamage removes the villagers passed in, 3 from CastCycle, for each cycle it lasts.
 */
using UnityEngine;

public class HungerEvent : MonoBehaviour {

	public static int sustain;
	public GameObject particle;
    private static string[] information = { "Bad news,Druid! A fire has burnt the crops", "A smell of death is spreading around the city",
                                            "The devastating desert is here. The prays of Tut'Nubas." };
    void Start () {
		sustain = 0;
		particle.SetActive (false);
	}

	public void Generate(){
		sustain = 1;
		particle.SetActive (true);
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 2.9f))];
        Debug.Log (sustain.ToString ());
	}


	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			if (sustain <= 0) {
				// A single point of rune cut ends it and returns three believers, still capped at
				// villagers.
				BaseClass.RemoveBeliever (-3);
				particle.SetActive (false);
				sustain = 0;
			}
		}
	}

	public void ApplyDamage(int damage){
		BaseClass.RemoveVillager (damage);
	}
}
