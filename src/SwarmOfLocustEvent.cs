/*
 * Locust event: Generate sets sustain 2 and a three-cycle countdown; each ApplyDamage takes one
 * believer and counts down, and at zero the swarm eats half the villagers and ends.
 */
using UnityEngine;

public class SwarmOfLocustEvent : MonoBehaviour {

	public static int sustain;
	public int destructDays;
	public GameObject particle;
    private static string[] information = { "Terrifying creatures have been spotted around the city.",
                                             "Smell of death is spreading around the city.",
                                             "Swarms of pests are menacing our town!" };

    void Start () {
        destructDays = 5;
		sustain = 0;
		particle.SetActive (false);
	}

	public void Generate(){
		sustain = 2;
        destructDays = 3;
        particle.SetActive (true);
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 2.9f))];
        Debug.Log (sustain.ToString ());
	}


	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-3);
				particle.SetActive (false);
				sustain = 0;
			}
		}
	}

	public void ApplyDamage(){
        destructDays--;
        if (destructDays == 0)
        {
            // Integer halving: 25 villagers lose 12. Ending here skips the three-believer reward
            // that DecreaseSustain gives, and the believer loss below still applies.
            BaseClass.RemoveVillager(BaseClass.villagers/2);
            sustain = 0;
            particle.SetActive(false);
        }
		BaseClass.RemoveBeliever (1);
	}
}
