/*
 * Blizzard event: Generate starts it at sustain 2 with its particle shown, the rune lowers sustain
 * through DecreaseSustain, and while sustain is above zero ApplyDamage costs villagers plus one
 * believer per cycle.
 */
using UnityEngine;

public class BlizzardStormEvent : MonoBehaviour {

	public GameObject particle;
	public static int sustain;
    private static string[] information = { "A Storm has raged!", "The weather is strange.A destructive spell has been casted upon the village", "Brrrrh, it is too snowy to be just a regular storm." };
    void Awake()
    {

    }

    void Start () {
		sustain = 0;
		particle.SetActive (false);
	}

	public void Generate(){
		sustain = 2;
		particle.SetActive (true);
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 2.9f))];
	}


	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			// Ending the storm returns one believer through negative damage.
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-1);
				particle.SetActive (false);
				sustain = 0;
			}
		}
	}

	public void ApplyDamage(int damage){
		BaseClass.RemoveVillager (damage);
		BaseClass.RemoveBeliever (1);
        RuneUI.eventsStrings[1] += "Some townsfolk were harmed due to weather conditions.";
	}
}
