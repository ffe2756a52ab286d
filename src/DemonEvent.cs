/*
 * Demon event whose sustain stacks: each Generate adds one and lights one of three particles at
 * random, and each cycle ApplyDamage takes sustain believers and then grows sustain by one.
 */
using UnityEngine;

public class DemonEvent : MonoBehaviour {

	public static int sustain;
	public GameObject[] particles;
    private static string[] information = { "Tremors!The dimension is cracking and tearing apart!",
                                            "Terrifying creatures have been spotted around the city",
                                            "Dark magic! Rituals have been practised.The work of Arca Agents." };
    void Start () {
		sustain = 0;
		particles [0].SetActive (false);
		particles [1].SetActive (false);
		particles [2].SetActive (false);
	}

	public void Generate(){
		sustain++;
		int particleChoice = (int)(Random.Range (0f, 2.9f));
        RuneUI.eventsStrings[0] = information[(int)(Random.Range(0f, 1.9f))];
        particles [particleChoice].SetActive (true);

	}


	public void DecreaseSustain(int sustainVal){
		if (sustain > 0) {
			sustain -= sustainVal;
			if (sustain <= 0) {
				BaseClass.RemoveBeliever (-2);
				particles [0].SetActive (false);
				particles [1].SetActive (false);
				particles [2].SetActive (false);
				sustain = 0;
				Debug.Log ("No more demons");
			}
		}
	}

	public void ApplyDamage(){
		BaseClass.RemoveBeliever (sustain);
		// Escalation: sustain 1 costs one believer and becomes 2; the next cycle the rune's cut of
		// 2 runs first, ends the event and returns two believers.
		sustain++;
	}
}
