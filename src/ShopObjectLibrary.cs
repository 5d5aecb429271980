/*
 * Holds the ball and club definitions as a singleton. Awake keeps the first instance alive across
 * scene loads and destroys any later copy. Start indexes the definitions by objectName into
 * dictionaries, which the string lookups use; the index lookups read the arrays directly. String
 * lookups made before Start find nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopObjectLibrary : MonoBehaviour {

    public BallData[] ballDefinitions;
    public ClubData[] clubDefinitions;

    private Dictionary<string, BallData> ballDictionary = new Dictionary<string,BallData>();
    private Dictionary<string, ClubData> clubDictionary = new Dictionary<string,ClubData>();

    public static ShopObjectLibrary instance = null;

    private void Awake()
    {
        // Awake does not return after Destroy, so a duplicate still runs the rest of it. Destroy
        // only takes effect at the end of the frame.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);

        }
        DontDestroyOnLoad(gameObject);

        // Empty arrays only log a warning; lookups then find nothing.
        if(ballDefinitions.Length == 0)
        {
            Debug.Log("<color=red>WARNING: No balls have been defined in the ball Library!</color>");
        }
        if (clubDefinitions.Length == 0)
        {
            Debug.Log("<color=red>WARNING: No clubs have been defined in the club Library!</color>");
        }
    }


    // Use this for initialization
    void Start () {


        for (int i = 0; i < ballDefinitions.Length; i++)
        {

            // Dictionary.Add throws on a repeated key, so every objectName must be unique within
            // its array.
            ballDictionary.Add(GetBallData(i).objectName, GetBallData(i));
        }
        for (int i = 0; i < clubDefinitions.Length; i++)
        {

            clubDictionary.Add(GetClubData(i).objectName, GetClubData(i));
        }
    }
	
    public BallData GetBallData(int index)
    {
        return ballDefinitions[index];
    }


    public ClubData GetClubData(int index)
    {
        return clubDefinitions[index];
    }

    public BallData GetBallDataByString(string ballId)
    {
        BallData ball;
        // On a miss the lookup logs and returns the default value of the out variable, which
        // callers then use as if it were a definition.
        if (ballDictionary.TryGetValue(ballId, out ball))
        {
            return ball;
        }
        else
        {
            Debug.Log("No such ball of " + ballId + " in the dictionary");
            return ball;
        }
    }

    public ClubData GetClubByString(string clubId)
    {
        ClubData club;
        // Same lookup as for balls, over the club dictionary, with the same default returned on a
        // miss.
        if (clubDictionary.TryGetValue(clubId, out club))
        {
            return club;
        }
        else
        {
            Debug.Log("No such ball of " + clubId + " in the dictionary");
            return club;
        }
    }
}
