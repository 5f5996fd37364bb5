/*
 * Downloads a text feed over HTTP once when the object wakes, and stores either the response body
 * or the error message in a static string.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class RatingManager : MonoBehaviour
{

    /// <summary>
    /// Stays empty until the download finishes; it then holds either the feed text or the error
    /// text.
    /// </summary>
    public static string feedText = string.Empty;
    public GameObject rateButton;

    void Awake()
    {
        StartCoroutine(getFeed("http://www.games.example/StudioGames/Rating.txt"));

    }

    public IEnumerator getFeed(string URL)
    {
        WWW stringWWW = new WWW(URL);
        // Suspends the coroutine until the request completes, so that error and data are read only
        // after the request is done.
        yield return stringWWW;
        if (stringWWW.error == null)
        {
            feedText = stringWWW.data;
        }
        else
        {
            feedText = stringWWW.error;
        }

        stringWWW.Dispose();
        Debug.Log(feedText);
    }

    void Start()
    {
    }
}
