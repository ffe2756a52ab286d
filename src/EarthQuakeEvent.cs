/*
 * Earthquake event: once started, ApplyDamage counts destructDays down each cycle and calls Lose
 * when it reaches exactly zero, unless a rune empties sustain first.
 */
using UnityEngine;

public class EarthQuakeEvent : MonoBehaviour {

	public static int sustain;
	public int destructDays;
    private static string[] information = { "Great distaster looms upon you.", "The earth rumbles.Damn that shaman!",
                                                "Tremors! The dimension is cracking and tearing apart.",
                                            };
    void Start () {
		sustain = 0;
		destructDays = 5;
	}
	public void Generate(){
		sustain = 1;
		// The same cycle's damage lowers this to 1; in the next cycle the rune runs before damage
		// and can end the quake in time.
		destructDays = 2;
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 2.9f))];

    }

	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-1);
				sustain = 0;
			}
		}
	}

	public void ApplyDamage(){
		destructDays--;
		if (destructDays == 0)
			BaseClass.Lose ("Earthquake has destroyed your village.Shoulda used better rituals!");
	}
}
