/*
 * Chooses the event for each cycle of BaseClass.CastCycle. GetNewEvent forces the vampire (7) on
 * days 5 and 15. Otherwise GetEventNumber picks how many events the day brings, with 0 meaning
 * peace, and for each one UpdateLevelDifficulty sets the exclusive upper bound before an id is
 * drawn from 1 up. Its state lives in static fields shared between calls.
 */
using UnityEngine;

public class GenerateNewEvent : MonoBehaviour {
    /// <summary>
    /// Exclusive upper bound for event draws; Start's value 1 is replaced by UpdateLevelDifficulty
    /// before every draw.
    /// </summary>
    public static int levelDifficulty = 0;
    static bool locustFlag;
    static bool locustPassiveFlag;
    static int eventNumber;
    static int new_event;
    // Use this for initialization
    void Start () {
        levelDifficulty = 1;
    }

    //0 - peace; 1 - ScarletDustStorm; 2 - Blizzard; 3 - Hunger; 4 - Earthquake; 5 - Heretics; 6 - Demons 7 - Vamp, 8 - locust
    public static int GetNewEvent()
    {
        // Reseeds on every call with the current millisecond, a value from 0 to 999.
        Random.seed = System.DateTime.Now.Millisecond;
        // Days 5 and 15 skip the day-range table and its draws entirely.
        if (BaseClass.day == 5 || BaseClass.day == 15)
        {
            new_event = 7;
            Debug.Log("woowt 5/15 vamp day");
        }
        else
        {
            eventNumber = GetEventNumber();
            if (eventNumber == -1)
            {
                Debug.Log("We end da game!");
            }
            if (eventNumber == 0)
            {
                return 0;
            }
            // Only the last of the eventNumber draws is returned. Range(1, 4) on day 10 gives 1, 2
            // or 3; from day 15 on, Range(1, 7) gives 1 to 6.
            for (int i = 0; i < eventNumber; i++)
            {
                UpdateLevelDifficulty();
                new_event = Random.Range(1, levelDifficulty);
            }
        }
        return new_event;

    }

    // Update is called once per frame
    void Update () {
       
    }

    //WARNING: TIME CHECKS SHOULD BE IN THE SAME ORDER AS IN CALCUATION
    private static int GetEventNumber() 
    {
        // Range(1, 4) returns 1, 2 or 3, so one event comes with a chance of 1 in 3.
        if (BaseClass.day < 5)
        {
            if (Random.Range(1, 4) % 3 == 0)
                return 1;
            else
            return 0;
        }

        if (BaseClass.day < 15)
        {
            if (Random.Range(1, 3) % 3 == 0)
                return 1;
            else
                return 0;
        }

        if (BaseClass.day >= 15 && BaseClass.day < 25)
        {
            // (int)Range(1f, 2.9f) is 1 or 2, and 2 brings one event, about 0.9/1.9 of the time.
            if ((int)(Random.Range(1f, 2.9f)) % 2 == 0)
                return 1;
            else
                return 0;
        }

        if (BaseClass.day >= 25 && BaseClass.day < 35)
        {
            if (Random.Range(1, 3) % 3 == 0)
                return 1;
            else
                return 0;
        }

        // From day 35 the count is fixed or grows: 1, then 2 from day 55, 3 from day 100 and 4
        // from day 150.
        if (BaseClass.day >= 35 && BaseClass.day < 45)
        {
                return 1;
        }

        if (BaseClass.day >= 45 && BaseClass.day < 50)
        {
            if ((int)(Random.Range(1f, 2.9f)) % 4 == 0)
                return 2;
            else
                return 1;
        }

        // Range(1, 3) is 1 or 2, so two events or one, evenly.
        if (BaseClass.day >= 50 && BaseClass.day < 55)
        {
            if (Random.Range(1, 3) % 2 == 0)
                return 2;
            else
                return 1;
        }

        if (BaseClass.day >= 55 && BaseClass.day < 75)
        {
                return 2;
        }

        if (BaseClass.day >= 75 && BaseClass.day < 100)
        {
            if (Random.Range(1, 4) % 3 == 0)
                return 3;
            else
                return 2;
        }

        if (BaseClass.day >= 100 && BaseClass.day < 150)
        {
                return 3;
        }
        if (BaseClass.day >= 150 && BaseClass.day < 200)
        {
                return 4;
        }

        return -1;
    }


    /// <summary>
    /// Bounds by day: below 8 gives 3 (ids 1 or 2), below 13 gives 4, below 15 gives 6, and 7 after
    /// that. Also records in locustFlag whether villagers exceed 50.
    /// </summary>
    private static void UpdateLevelDifficulty()
    {
        if (BaseClass.day < 8)
        {
            levelDifficulty = 3;
        }
        else if (BaseClass.day < 13)
        {
            levelDifficulty = 4;
        }
        else if (BaseClass.day < 15)
        {
            levelDifficulty = 6;
        }
        else
        {
            levelDifficulty = 7;
        }

        if (BaseClass.villagers> 50)
        {
            locustFlag = true;
        }
        else
        {
            locustFlag = false;
        }
    }



}
