/*
 * Dust storm event: Generate sets sustain to the value given (2 or 3 from CastCycle),
 * DecreaseSustain lowers it by the rune's level, and ApplyDamage kills villagers for each cycle it
 * lasts.
 */
using UnityEngine;

public class ScarletDustStormEvent : MonoBehaviour {
	public GameObject particle;
	public static int sustain;
    private static string[] information = { "The weather is strange.A destructive spell has been casted upon the village",
                                            "Big bloody earth particles has filled the air!",
                                            "A storm has raged!" };
    void Start () {
		sustain = 0;
		particle.SetActive (false);

	}

	public void Generate(int val){
		sustain = val;
		particle.SetActive (true);
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 2.9f))];
	}


	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			// Sustain 3 with a level 2 rune drops to 1, then to 0 in the next cycle, which ends
			// the storm and returns one believer.
			sustain -= sustainVal;
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-1);
				particle.SetActive (false);
				sustain = 0;
			}
		}
	}

	public void ApplyDamage(int damage){
		BaseClass.RemoveVillager (damage);
		RuneUI.eventsStrings [1] += damage.ToString() + "  Townsfolk have died due to weather conditions.";
	}
}
